/// <summary>
/// Defines shared size limits and the fixed-layout records that are written to and read from an
/// fcByteStream. fcE_CONST holds counts and string lengths. Each record class below derives from
/// fcSerializedObject and pairs a Serialize, which writes its fields in one fixed order, with a
/// Deserialize, which reads them back in that same order; that order often differs from declaration
/// order. Most character buffers are one element longer than the matching constant. Composite
/// records such as GuildInfo, GuildPublicInfo, PlayerHeroBattleInfo and ItemProperty pass the
/// stream to nested objects that already exist, so those fields must be non-null before either
/// call.
/// </summary>
public class fcE_CONST
{
    /// <summary>
    /// Every member is a C# const, so its value is copied into each assembly that reads it at build
    /// time. Changing one means rebuilding those callers. Several array sizes in the records below
    /// equal these numbers, so keep them in step as well.
    /// </summary>
    public const int GAME_ID = 1;
    public const int MAX_ACCOUNT_ID_SIZE = 33;
    /// <summary>
    /// Every name buffer below is new char[13], one more than this limit. That covers player, hero,
    /// battle character, guild master, join requester, log sender and present sender names.
    /// </summary>
    public const int MAX_NICKNAME_SIZE = 12;
    public const int MIN_NICKNAME_SIZE = 2;
    public const int MAX_PLAYER_LIST = 5;
    public const int MAX_MESSAGE = 32;
    public const int ENEMY_PER_PACKET = 10;
    public const int MAX_HERO_LIST = 10;
    /// <summary>
    /// ItemProperty sizes item_options to 5 and bounds both its Serialize and Deserialize option
    /// loops with this constant. Raising it without also enlarging the array makes those loops
    /// index past the end and throw.
    /// </summary>
    public const int MAX_ITEM_OPTION = 5;
    /// <summary>
    /// ItemProperty.item_reinforce has 30 slots, which equals this value plus MAX_ITEM_REINFOCE_ADD
    /// (10 + 20).
    /// </summary>
    public const int MAX_ITEM_REINFOCE = 10;
    public const int MAX_ITEM_REINFOCE_ADD = 20;
    public const int ITEM_PER_PACKET = 20;
    public const int MAX_REWARD_COUNT = 10;
    public const int MAX_MISSION_COUNT = 10;
    public const int MAX_BATTLE_CHARACTER = 20;
    public const int MAX_ABNORMAL_INFO = 20;
    public const int MAX_AI_INFO = 20;
    /// <summary>
    /// PlayerHeroBattleInfo.skill_key_list is new int[20], matching this value.
    /// </summary>
    public const int MAX_BATTLE_SKILL_INFO = 20;
    /// <summary>
    /// PlayerHeroBattleInfo.item_key_list is new int[15], matching this value.
    /// </summary>
    public const int MAX_BATTLE_ITEM_INFO = 15;
    public const int MAX_BATTLE_ATTACK_INFO = 10;
    public const int MAX_BATTLE_REWARD_COUNT = 20;
    public const int MAX_PATH_POSITION_COUNT = 20;
    /// <summary>
    /// CharacterAIInfoData.pos_x_list and pos_z_list each have 4 elements, matching this value.
    /// </summary>
    public const int MAX_PATH_START_POSITION_COUNT = 4;
    public const int MAX_SKILLSTONE_COUNT = 5;
    public const int FINGER_CONTROL_SKILL_COUNT = 4;
    public const int MAX_GROUP_NAME_SIZE = 24;
    public const int MAX_CHAT_SIZE = 64;
    public const int PLAYER_SKILL_COUNT_PER_PACKET = 20;
    public const int DECK_SKILL_COUNT = 10;
    public const int DECK_SKILL_LIST_COUNT = 10;
    public const int MAX_QUEST_LIST = 20;
    public const int NO_GUILD_NO = 0;
    /// <summary>
    /// PlayerHeroBattleInfo.guild_name and GuildPublicInfo.name are char[19], one more than this
    /// limit.
    /// </summary>
    public const int MAX_GUILD_NAME_SIZE = 18;
    public const int MIN_GUILD_NAME_SIZE = 2;
    public const int MAX_GUILD_NAME_SIZE_NOT_ALPABET = 15;
    /// <summary>
    /// GuildSymbol.symbol holds exactly this many shorts, so resizing it changes the layout of
    /// every record that embeds a GuildSymbol.
    /// </summary>
    public const int MAX_GUILD_MARK_LAYER_COUNT = 4;
    /// <summary>
    /// GuildMemberCountInfo and GuildPublicInfo carry member_count as a byte, which can hold this
    /// value of 50 (range 0 to 255).
    /// </summary>
    public const int MAX_GUILD_MEMBER_COUNT = 50;
    public const int GUILD_INFO_COUNT_PER_PACKET = 5;
    public const int GUILD_MEMBER_INFO_COUNT_PER_PACKET = 10;
    public const int GUILD_REQUEST_TO_JOIN_COUNT_PER_PACKET = 5;
    public const int GUILD_LOG_COUNT_PER_PACKET = 5;
    public const int GUILD_SKILL_PER_PACKET = 10;
    /// <summary>
    /// GuildRequestsToJoin.message is char[65], one more than this limit; GuildLog.message uses the
    /// same 65-element size.
    /// </summary>
    public const int MAX_GUILD_JOIN_MESSAGE_SIZE = 64;
    /// <summary>
    /// GuildPublicInfo.introduction is char[101], one more than this limit.
    /// </summary>
    public const int MAX_GUILD_INTRODUCTION_SIZE = 100;
    /// <summary>
    /// GuildInfo.notice is char[101], one more than this limit.
    /// </summary>
    public const int MAX_GUILD_NOTICE_SIZE = 100;
    public const int MAX_GUILD_LOG_SIZE = 50;
    public const int MAX_MESSAGE_STRING_PARAM_SIZE = 32;
    /// <summary>
    /// PresentInfo.message_substitution is char[25], one more than this limit.
    /// </summary>
    public const int MAX_PRESENT_MESSAGE_SIZE = 24;
    public const int MAX_PRESENT_COUNT = 10;
    public const int MAX_SHOP_POINT_SIZE = 10;
    /// <summary>
    /// CharacterBattleInfo.team_id is a byte, so these three team values (1, 10 and 100) fit in it;
    /// any team ID above 255 would not.
    /// </summary>
    public const int START_MONSTER_TEAM_ID = 1;
    public const int START_PLAYER_TEAM_ID = 10;
    public const int PLAYER_OBSERVER_TEAM_ID = 100;
    public const int MAX_PER_BATTLE_RECORD = 100;
    public const int MAX_SECTOR_RECORD = 8;
    public const int MAX_BATTLE_REWARD = 100;
    public const int MAX_PARTY_PLAYER_COUNT = 3;
    public const int MAX_BUDDY_COUNT = 30;
    public const int BUDDY_PER_PACKET = 10;
    public const int MAX_BUDDY_MESSAGE_SIZE = 32;
    public const int MAX_CUT_SCENE_NAME_SIZE = 24;
    public const float BASE_BATTLE_TIME_SCALE = 1f;
    public const int PURCHASE_GOOGLE_PLAY_TOKEN_SIZE = 1024;
    public const int PURCHASE_GOOGLE_PLAY_ORDER_ID_SIZE = 50;
    public const int PURCHASE_APP_STORE_RECEIPT_DATA_SIZE = 8000;
    public const int PURCHASE_XSOLLA_TOKEN_SIZE = 64;
    public const int PURCHASE_XSOLLA_ORDER_ID_SIZE = 50;
    public const int CURRENCY_SIZE = 3;
    public const int MAX_WORLD_BOSS_RANK = 51;
    public const int WORLD_BOSS_COUNT_PER_PACKET = 20;
    public const int MAX_OBSTACLE_INDEX_LIST = 20;
    public const int MAX_MAPEVENT_ACTIVE_LIST = 10;
    public const int MAX_TOTURIAL_COUNT = 100;
    public const int MAX_BUFF_COUNT = 10;
    public const int MAX_ANGELSTONE_COUNT = 50;
    public const int MAX_SELL_ITEM_COUNT = 10;
    public const int MAX_ANNOUNCE_MESSAGE_LENGTH = 128;
    public const int MAX_RECOMMEND_BUDDY = 30;
    public const int MAX_RANDOM_SHOP_ITEM = 10;
    public const int MAX_RANDOM_SHOP_TIME_DATA = 3;
    public const int MAX_RANDOM_SHOP_REFRESH_CNT = 5;
    public const int MAX_EVENT_CONDITION_COUNT = 3;
    public const int MAX_EVENT_REWARD_COUNT = 3;
    public const int MAX_EVENT_REWARD_VALUE_COUNT = 2;
    public const int MAX_EVENT_COMPOSITION_COUNT_PER_PACKET = 5;
    public const int MAX_CARAT_PURCHASE_LIST = 20;
    /// <summary>
    /// Each nation_code buffer below is char[11], one more than this limit.
    /// </summary>
    public const int MAX_NATION_CODE_SIZE = 10;
    public const int COUPON_ID_SIZE = 16;
    public const int MAX_RECEIVE_INFO_DATA = 3;
    public const int MAX_LANGUAGE_SIZE = 20;
    public const float CHECK_HERO_POSITION_DISTANCE = 1f;
    public const float CHECK_BATTLE_TUTORIAL_POSIONT_Z = 8f;
    public const int LINK_CODE_INVALIDATION_TIME_MINUTES = 5;
    public const int MAX_FREE_PURCHASE = 30;
    public const int MAX_PACKAGE_PURCHASE = 20;
    public const int MAX_SCORE_INFO_COUNT = 10;
    public const int BATTLE_TEAM_COUNT = 2;
    public const int DEATH_MATCH_RANKING_COUNT_PER_PACKET = 20;
    public const int MAX_RAIDPARTY_COUNT = 20;
    public const int ALCHEMY_SLOT_COUNT = 5;
    public const int MAX_COMBINATION_KEY = 20;
    public const int GUILD_WAR_MEMBER_COUNT_PER_PACKET = 10;
    public const int GUILD_WAR_MEMBER_COUNT_IN_BATTLE = 10;
    public const int PLAYER_AVATAR_OPTION_COUNT = 5;
    public const int PLAYER_EQUIP_ITEM_COUNT = 20;
    public const int MAX_HOST_NAME_LENGTH = 256;
    public const int RANKING_MATCH_CANDIDATE_COUNT_PER_PACKET = 4;
    public const int RANKING_MATCH_HISTORY_COUNT = 10;
    public const int RANKING_MATCH_HISTORY_COUNT_PER_PACKET = 10;
}
/// <summary>
/// Sends one player entry: a 64-bit number followed by two fixed-size character buffers.
/// </summary>
public class PlayerListInfo : fcSerializedObject
{
    public ulong player_no;
    public char[] name = new char[13];
    public char[] nation_code = new char[11];
    public PlayerListInfo () {
    }
    /// <summary>
    /// Field order here is the stream order. Deserialize must read the same fields in the same
    /// order, and a field added to one method must go in at the same position in the other, or
    /// every later field is read from the wrong place.
    /// </summary>
    public void Serialize (fcByteStream stream) {
        Serialize (stream, player_no);
        // Every array field in this file passes -1 as the last argument on both the write and the
        // read side. Keep that argument identical in each pair.
        Serialize (stream, name, -1);
        Serialize (stream, nation_code, -1);
    }
    public void Deserialize (fcByteStream stream) {
        // Each read passes the field's current value, so C# overload resolution picks the reader
        // for that field's type. The field is then assigned the value returned.
        player_no = Deserialize (stream, player_no);
        name = Deserialize (stream, name, -1);
        nation_code = Deserialize (stream, nation_code, -1);
    }
}
/// <summary>
/// Carries one hero's identity, level and wait time.
/// </summary>
public class HeroInfo : fcSerializedObject
{
    public ulong hero_no;
    public uint hero_key;
    public ushort level;
    public bool sex;
    public int wait_time;
    public char[] name = new char[13];
    public HeroInfo () {
    }
    public void Serialize (fcByteStream stream) {
        Serialize (stream, hero_no);
        Serialize (stream, hero_key);
        Serialize (stream, level);
        // name is written fourth, between level and sex, not where it is declared. Deserialize
        // reads it at the same position.
        Serialize (stream, name, -1);
        Serialize (stream, sex);
        Serialize (stream, wait_time);
    }
    public void Deserialize (fcByteStream stream) {
        hero_no = Deserialize (stream, hero_no);
        hero_key = Deserialize (stream, hero_key);
        level = Deserialize (stream, level);
        name = Deserialize (stream, name, -1);
        sex = Deserialize (stream, sex);
        wait_time = Deserialize (stream, wait_time);
    }
}
/// <summary>
/// Pairs a skill key with a point value, both written as 16-bit shorts.
/// </summary>
public class PlayerSkillInfo : fcSerializedObject
{
    public short skill_key;
    public short point;
    public PlayerSkillInfo () {
    }
    public void Serialize (fcByteStream stream) {
        Serialize (stream, skill_key);
        Serialize (stream, point);
    }
    public void Deserialize (fcByteStream stream) {
        skill_key = Deserialize (stream, skill_key);
        point = Deserialize (stream, point);
    }
}
/// <summary>
/// Full state of one battle participant: ids, level, vitals, team, x/z position and direction,
/// speeds and battle point. All of it is written as one flat block with name placed after level.
/// </summary>
public class CharacterBattleInfo : fcSerializedObject
{
    public ulong player_no;
    public ulong hero_no;
    public int battle_id;
    public int summoner_id;
    public int character_key;
    public ushort level;
    public bool sex;
    public int hp;
    public int max_hp;
    public int mana;
    public int max_mana;
    /// <summary>
    /// A byte, so the team constants in fcE_CONST (1, 10, 100) all fit here.
    /// </summary>
    public byte team_id;
    public float pos_x;
    public float pos_z;
    public float dir_x;
    public float dir_z;
    public float move_speed;
    public float attack_speed;
    public byte create_type;
    public int battle_point;
    public char[] name = new char[13];
    public CharacterBattleInfo () {
    }
    public void Serialize (fcByteStream stream) {
        Serialize (stream, player_no);
        Serialize (stream, hero_no);
        Serialize (stream, battle_id);
        Serialize (stream, summoner_id);
        Serialize (stream, character_key);
        Serialize (stream, level);
        // As in HeroInfo, the name buffer sits between level and sex in the stream.
        Serialize (stream, name, -1);
        Serialize (stream, sex);
        Serialize (stream, hp);
        Serialize (stream, max_hp);
        Serialize (stream, mana);
        Serialize (stream, max_mana);
        Serialize (stream, team_id);
        Serialize (stream, pos_x);
        Serialize (stream, pos_z);
        Serialize (stream, dir_x);
        Serialize (stream, dir_z);
        Serialize (stream, move_speed);
        Serialize (stream, attack_speed);
        Serialize (stream, create_type);
        Serialize (stream, battle_point);
    }
    public void Deserialize (fcByteStream stream) {
        player_no = Deserialize (stream, player_no);
        hero_no = Deserialize (stream, hero_no);
        battle_id = Deserialize (stream, battle_id);
        summoner_id = Deserialize (stream, summoner_id);
        character_key = Deserialize (stream, character_key);
        level = Deserialize (stream, level);
        name = Deserialize (stream, name, -1);
        sex = Deserialize (stream, sex);
        hp = Deserialize (stream, hp);
        max_hp = Deserialize (stream, max_hp);
        mana = Deserialize (stream, mana);
        max_mana = Deserialize (stream, max_mana);
        team_id = Deserialize (stream, team_id);
        pos_x = Deserialize (stream, pos_x);
        pos_z = Deserialize (stream, pos_z);
        dir_x = Deserialize (stream, dir_x);
        dir_z = Deserialize (stream, dir_z);
        move_speed = Deserialize (stream, move_speed);
        attack_speed = Deserialize (stream, attack_speed);
        create_type = Deserialize (stream, create_type);
        battle_point = Deserialize (stream, battle_point);
    }
}
/// <summary>
/// Battle profile of a player's hero: skill and item key lists, guild identity and symbol, nation
/// code and rating values. Two count bytes and one nested GuildSymbol sit among the fields.
/// </summary>
public class PlayerHeroBattleInfo : fcSerializedObject
{
    public int battle_id;
    public byte skill_key_count;
    public byte item_key_count;
    public long guild_no;
    public int battle_point;
    public int player_level;
    public int rating_value;
    /// <summary>
    /// Sized to fcE_CONST.MAX_BATTLE_SKILL_INFO (20). item_key_list below matches
    /// MAX_BATTLE_ITEM_INFO (15).
    /// </summary>
    public int[] skill_key_list = new int[20];
    public int[] item_key_list = new int[15];
    public char[] guild_name = new char[19];
    /// <summary>
    /// Created at construction because Serialize and Deserialize call methods on it directly;
    /// setting it to null makes either call throw.
    /// </summary>
    public GuildSymbol guild_symbol = new GuildSymbol();
    public char[] nation_code = new char[11];
    public PlayerHeroBattleInfo () {
    }
    public void Serialize (fcByteStream stream) {
        Serialize (stream, battle_id);
        // Each count byte is written immediately before its list, so the stream runs battle_id,
        // skill count, skill list, item count, item list.
        Serialize (stream, skill_key_count);
        Serialize (stream, skill_key_list, -1);
        Serialize (stream, item_key_count);
        Serialize (stream, item_key_list, -1);
        Serialize (stream, guild_no);
        Serialize (stream, guild_name, -1);
        // The symbol's four shorts are written inline here, between guild_name and nation_code. A
        // size change in GuildSymbol shifts every field after it.
        guild_symbol.Serialize (stream);
        Serialize (stream, nation_code, -1);
        Serialize (stream, battle_point);
        Serialize (stream, player_level);
        Serialize (stream, rating_value);
    }
    public void Deserialize (fcByteStream stream) {
        battle_id = Deserialize (stream, battle_id);
        skill_key_count = Deserialize (stream, skill_key_count);
        skill_key_list = Deserialize (stream, skill_key_list, -1);
        item_key_count = Deserialize (stream, item_key_count);
        item_key_list = Deserialize (stream, item_key_list, -1);
        guild_no = Deserialize (stream, guild_no);
        guild_name = Deserialize (stream, guild_name, -1);
        // Reads into the existing guild_symbol instance rather than assigning a new one, unlike
        // the array fields around it.
        guild_symbol.Deserialize (stream);
        nation_code = Deserialize (stream, nation_code, -1);
        battle_point = Deserialize (stream, battle_point);
        player_level = Deserialize (stream, player_level);
        rating_value = Deserialize (stream, rating_value);
    }
}
/// <summary>
/// One hit event. The uids here are 16-bit ushorts, while AbnormalInfoData uses int and
/// CharacterAIInfoData uses short for fields of similar names. Each record's widths belong to that
/// record alone.
/// </summary>
public class AttackInfoData : fcSerializedObject
{
    public ushort attacker_uid;
    public ushort target_uid;
    public int target_hp;
    public int damage;
    public byte damage_type;
    public int skill_key;
    public AttackInfoData () {
    }
    public void Serialize (fcByteStream stream) {
        Serialize (stream, attacker_uid);
        Serialize (stream, target_uid);
        Serialize (stream, target_hp);
        Serialize (stream, damage);
        Serialize (stream, damage_type);
        Serialize (stream, skill_key);
    }
    public void Deserialize (fcByteStream stream) {
        attacker_uid = Deserialize (stream, attacker_uid);
        target_uid = Deserialize (stream, target_uid);
        target_hp = Deserialize (stream, target_hp);
        damage = Deserialize (stream, damage);
        damage_type = Deserialize (stream, damage_type);
        skill_key = Deserialize (stream, skill_key);
    }
}
/// <summary>
/// Carries one value change for a target. is_hp is written right after target_uid and ahead of the
/// three int values.
/// </summary>
public class HpAndManaInfoData : fcSerializedObject
{
    public ushort target_uid;
    public bool is_hp;
    public int value;
    public int plus_value;
    public int max_value;
    public HpAndManaInfoData () {
    }
    public void Serialize (fcByteStream stream) {
        Serialize (stream, target_uid);
        Serialize (stream, is_hp);
        Serialize (stream, value);
        Serialize (stream, plus_value);
        Serialize (stream, max_value);
    }
    public void Deserialize (fcByteStream stream) {
        target_uid = Deserialize (stream, target_uid);
        is_hp = Deserialize (stream, is_hp);
        value = Deserialize (stream, value);
        plus_value = Deserialize (stream, plus_value);
        max_value = Deserialize (stream, max_value);
    }
}
/// <summary>
/// One option entry of two ushorts. ItemProperty always writes exactly MAX_ITEM_OPTION of these.
/// </summary>
public class ItemOption : fcSerializedObject
{
    public ushort item_option_no;
    public ushort item_option_value;
    public ItemOption () {
    }
    public void Serialize (fcByteStream stream) {
        Serialize (stream, item_option_no);
        Serialize (stream, item_option_value);
    }
    public void Deserialize (fcByteStream stream) {
        item_option_no = Deserialize (stream, item_option_no);
        item_option_value = Deserialize (stream, item_option_value);
    }
}
/// <summary>
/// A single ushort. ItemProperty writes 30 of these for every item.
/// </summary>
public class ItemReinforce : fcSerializedObject
{
    public ushort reinforce_value;
    public ItemReinforce () {
    }
    public void Serialize (fcByteStream stream) {
        Serialize (stream, reinforce_value);
    }
    public void Deserialize (fcByteStream stream) {
        reinforce_value = Deserialize (stream, reinforce_value);
    }
}
/// <summary>
/// Holds the shared item fields but has no Serialize or Deserialize of its own. ItemProperty writes
/// these fields, in declaration order, ahead of its own.
/// </summary>
public class ItemBase : fcSerializedObject
{
    public ulong no;
    public ushort key;
    public ushort reinforce_value;
    public byte reinforce;
    public uint exp;
    public uint stack_count;
    public byte position;
    public long use_period;
    public byte state;
    public byte reoption_no;
    public byte reoption_value;
    public ulong hero_no;
    public ushort reinforce_init_count;
    public uint abnormal_key;
}
/// <summary>
/// Full item record: the ItemBase fields, then an option count, then 5 ItemOption entries and 30
/// ItemReinforce entries. Every item therefore has the same stream length whatever its count.
/// </summary>
public class ItemProperty : ItemBase
{
    public byte option_count;
    public ItemOption[] item_options = new ItemOption[5];
    public ItemReinforce[] item_reinforce = new ItemReinforce[30];
    /// <summary>
    /// The base fields are set to zero here, and every slot of both arrays gets a fresh object.
    /// Serialize and Deserialize call methods on each element with no null check, so a null element
    /// later would throw there.
    /// </summary>
    public ItemProperty () {
        no = 0;
        key = 0;
        reinforce_value = 0;
        reinforce = 0;
        exp = 0;
        stack_count = 0;
        position = 0;
        use_period = 0;
        state = 0;
        reoption_no = 0;
        reoption_value = 0;
        hero_no = 0;
        reinforce_init_count = 0;
        abnormal_key = 0;
        for ( int i = 0 ; i < item_options.Length ; i++ ) {
            item_options[i] = new ItemOption ();
        }
        for ( int i = 0 ; i < item_reinforce.Length ; i++ ) {
            item_reinforce[i] = new ItemReinforce ();
        }
    }
    public void Serialize (fcByteStream stream) {
        Serialize (stream, no);
        Serialize (stream, key);
        Serialize (stream, reinforce_value);
        Serialize (stream, reinforce);
        Serialize (stream, exp);
        Serialize (stream, stack_count);
        Serialize (stream, position);
        Serialize (stream, use_period);
        Serialize (stream, state);
        Serialize (stream, reoption_no);
        Serialize (stream, reoption_value);
        Serialize (stream, hero_no);
        Serialize (stream, reinforce_init_count);
        Serialize (stream, abnormal_key);

        // option_count is written, but all five option slots follow whatever its value. For
        // example, option_count 2 still writes five ItemOption entries, so the record size does
        // not depend on the count.
        Serialize (stream, option_count);
        // Bounded by the constant, not item_options.Length. The array must hold at least
        // MAX_ITEM_OPTION elements.
        for ( int i = 0 ; i < fcE_CONST.MAX_ITEM_OPTION ; i++ ) {
            item_options[i].Serialize (stream);
        }

        // This loop uses the array's own Length (30), so resizing item_reinforce changes how many
        // entries are written and read.
        for ( int i = 0 ; i < item_reinforce.Length ; i++ ) {
            item_reinforce[i].Serialize (stream);
        }
    }

    public void Deserialize (fcByteStream stream) {
        no = Deserialize (stream, no);
        key = Deserialize (stream, key);
        reinforce_value = Deserialize (stream, reinforce_value);
        reinforce = Deserialize (stream, reinforce);
        exp = Deserialize (stream, exp);
        stack_count = Deserialize (stream, stack_count);
        position = Deserialize (stream, position);
        use_period = Deserialize (stream, use_period);
        state = Deserialize (stream, state);
        reoption_no = Deserialize (stream, reoption_no);
        reoption_value = Deserialize (stream, reoption_value);
        hero_no = Deserialize (stream, hero_no);
        reinforce_init_count = Deserialize (stream, reinforce_init_count);
        abnormal_key = Deserialize (stream, abnormal_key);

        // Read in the same position as written: the count comes before the five fixed option
        // slots.
        option_count = Deserialize (stream, option_count);
        for ( int i = 0 ; i < fcE_CONST.MAX_ITEM_OPTION ; i++ ) {
            // Fills the existing option objects in place. This relies on the constructor having
            // populated every slot.
            item_options[i].Deserialize (stream);
        }

        for ( int i = 0 ; i < item_reinforce.Length ; i++ ) {
            // Likewise reads into the 30 pre-built ItemReinforce objects, in index order.
            item_reinforce[i].Deserialize (stream);
        }
    }

    public void SetItemOption (fcDataInfoItem data_item) {
    }
}
/// <summary>
/// A reward entry of three ints: type, value and count.
/// </summary>
public class RewardInfo : fcSerializedObject
{
    public int reward_type;
    public int reward_value;
    public int reward_count;
    public RewardInfo () {
    }
    public void Serialize (fcByteStream stream) {
        Serialize (stream, reward_type);
        Serialize (stream, reward_value);
        Serialize (stream, reward_count);
    }
    public void Deserialize (fcByteStream stream) {
        reward_type = Deserialize (stream, reward_type);
        reward_value = Deserialize (stream, reward_value);
        reward_count = Deserialize (stream, reward_count);
    }
}
/// <summary>
/// One status entry. abnormal_uid is 64-bit while attacker_uid and target_uid are 32-bit ints, and
/// the three shorts come last.
/// </summary>
public class AbnormalInfoData : fcSerializedObject
{
    public int abnormal_key;
    public ulong abnormal_uid;
    public int attacker_uid;
    public int target_uid;
    public float abnormal_time;
    public short stack_count;
    public short skill_level;
    public short skill_grade;
    public AbnormalInfoData () {
    }
    public void Serialize (fcByteStream stream) {
        Serialize (stream, abnormal_key);
        Serialize (stream, abnormal_uid);
        Serialize (stream, attacker_uid);
        Serialize (stream, target_uid);
        Serialize (stream, abnormal_time);
        Serialize (stream, stack_count);
        Serialize (stream, skill_level);
        Serialize (stream, skill_grade);
    }
    public void Deserialize (fcByteStream stream) {
        abnormal_key = Deserialize (stream, abnormal_key);
        abnormal_uid = Deserialize (stream, abnormal_uid);
        attacker_uid = Deserialize (stream, attacker_uid);
        target_uid = Deserialize (stream, target_uid);
        abnormal_time = Deserialize (stream, abnormal_time);
        stack_count = Deserialize (stream, stack_count);
        skill_level = Deserialize (stream, skill_level);
        skill_grade = Deserialize (stream, skill_grade);
    }
}
/// <summary>
/// One AI step for a battle character: state, ids, current and target x/z positions, two float
/// parameters and up to four extra positions.
/// </summary>
public class CharacterAIInfoData : fcSerializedObject
{
    public byte state;
    public short battle_uid;
    public short target_uid;
    public int skill_key;
    public float pos_x;
    public float pos_z;
    public float target_pos_x;
    public float target_pos_z;
    public float ai_param1;
    public float ai_param2;
    public byte pos_count;
    /// <summary>
    /// Four elements, matching fcE_CONST.MAX_PATH_START_POSITION_COUNT. pos_z_list has the same
    /// length.
    /// </summary>
    public float[] pos_x_list = new float[4];
    public float[] pos_z_list = new float[4];
    public CharacterAIInfoData () {
    }
    public void Serialize (fcByteStream stream) {
        Serialize (stream, state);
        Serialize (stream, battle_uid);
        Serialize (stream, target_uid);
        Serialize (stream, skill_key);
        Serialize (stream, pos_x);
        Serialize (stream, pos_z);
        Serialize (stream, target_pos_x);
        Serialize (stream, target_pos_z);
        Serialize (stream, ai_param1);
        Serialize (stream, ai_param2);
        Serialize (stream, pos_x_list, -1);
        Serialize (stream, pos_z_list, -1);
        // pos_count is written last, after both four-element lists, unlike PlayerHeroBattleInfo
        // where each count comes before its list.
        Serialize (stream, pos_count);
    }
    public void Deserialize (fcByteStream stream) {
        state = Deserialize (stream, state);
        battle_uid = Deserialize (stream, battle_uid);
        target_uid = Deserialize (stream, target_uid);
        skill_key = Deserialize (stream, skill_key);
        pos_x = Deserialize (stream, pos_x);
        pos_z = Deserialize (stream, pos_z);
        target_pos_x = Deserialize (stream, target_pos_x);
        target_pos_z = Deserialize (stream, target_pos_z);
        ai_param1 = Deserialize (stream, ai_param1);
        ai_param2 = Deserialize (stream, ai_param2);
        pos_x_list = Deserialize (stream, pos_x_list, -1);
        pos_z_list = Deserialize (stream, pos_z_list, -1);
        pos_count = Deserialize (stream, pos_count);
    }
}
/// <summary>
/// A quest entry of four ints: key, count, status and date.
/// </summary>
public class QuestInfo : fcSerializedObject
{
    public int key;
    public int count;
    public int status;
    public int date;
    public QuestInfo () {
    }
    public void Serialize (fcByteStream stream) {
        Serialize (stream, key);
        Serialize (stream, count);
        Serialize (stream, status);
        Serialize (stream, date);
    }
    public void Deserialize (fcByteStream stream) {
        key = Deserialize (stream, key);
        count = Deserialize (stream, count);
        status = Deserialize (stream, status);
        date = Deserialize (stream, date);
    }
}
/// <summary>
/// Join settings: a type byte and a 16-bit level value. GuildPublicInfo embeds one of these.
/// </summary>
public class GuildJoinInfo : fcSerializedObject
{
    public byte join_type;
    public short acceptable_leader_hero_level;
    public GuildJoinInfo () {
    }
    public void Serialize (fcByteStream stream) {
        Serialize (stream, join_type);
        Serialize (stream, acceptable_leader_hero_level);
    }
    public void Deserialize (fcByteStream stream) {
        join_type = Deserialize (stream, join_type);
        acceptable_leader_hero_level = Deserialize (stream, acceptable_leader_hero_level);
    }
}
/// <summary>
/// A guild's public profile: number, names, join settings, symbol, introduction and nation code
/// first, then the numeric stats.
/// </summary>
public class GuildPublicInfo : fcSerializedObject
{
    public long no;
    public byte member_count;
    public int point;
    public short level;
    public int guild_war_win_count;
    public int guild_war_lose_count;
    public char[] name = new char[19];
    public char[] master_name = new char[13];
    /// <summary>
    /// Both nested objects are created here because Serialize and Deserialize call into them
    /// directly, so they must never be null.
    /// </summary>
    public GuildJoinInfo join_info = new GuildJoinInfo ();
    public GuildSymbol symbol = new GuildSymbol ();
    public char[] introduction = new char[101];
    public char[] nation_code = new char[11];
    public GuildPublicInfo () {
    }
    public void Serialize (fcByteStream stream) {
        Serialize (stream, no);
        Serialize (stream, name, -1);
        Serialize (stream, master_name, -1);
        // join_info and then symbol are written inline between master_name and introduction. A
        // change to either nested class shifts the fields that follow.
        join_info.Serialize (stream);
        symbol.Serialize (stream);
        Serialize (stream, introduction, -1);
        Serialize (stream, nation_code, -1);
        // The numeric fields all follow the variable-content block, with member_count as a byte.
        Serialize (stream, member_count);
        Serialize (stream, point);
        Serialize (stream, level);
        Serialize (stream, guild_war_win_count);
        Serialize (stream, guild_war_lose_count);
    }
    public void Deserialize (fcByteStream stream) {
        no = Deserialize (stream, no);
        name = Deserialize (stream, name, -1);
        master_name = Deserialize (stream, master_name, -1);
        join_info.Deserialize (stream);
        symbol.Deserialize (stream);
        introduction = Deserialize (stream, introduction, -1);
        nation_code = Deserialize (stream, nation_code, -1);
        member_count = Deserialize (stream, member_count);
        point = Deserialize (stream, point);
        level = Deserialize (stream, level);
        guild_war_win_count = Deserialize (stream, guild_war_win_count);
        guild_war_lose_count = Deserialize (stream, guild_war_lose_count);
    }
}
/// <summary>
/// A GuildPublicInfo followed by the notice buffer. Any change in GuildPublicInfo's layout moves
/// where notice sits in the stream.
/// </summary>
public class GuildInfo : fcSerializedObject
{
    public GuildPublicInfo public_info = new GuildPublicInfo ();
    public char[] notice = new char[101];
    public GuildInfo () {
    }
    public void Serialize (fcByteStream stream) {
        // public_info goes first, and Deserialize reads it first into the existing instance, so
        // the order of these two lines must match.
        public_info.Serialize (stream);
        Serialize (stream, notice, -1);
    }
    public void Deserialize (fcByteStream stream) {
        public_info.Deserialize (stream);
        notice = Deserialize (stream, notice, -1);
    }
}
/// <summary>
/// The four-short symbol block shared by PlayerHeroBattleInfo and GuildPublicInfo. Changing this
/// array's size changes both of those layouts.
/// </summary>
public class GuildSymbol : fcSerializedObject
{
    public short[] symbol = new short[4];
    public GuildSymbol () {
    }
    public void Serialize (fcByteStream stream) {
        Serialize (stream, symbol, -1);
    }
    public void Deserialize (fcByteStream stream) {
        symbol = Deserialize (stream, symbol, -1);
    }
}
/// <summary>
/// Carries a single layer byte and symbol key with a guild number, whereas GuildSymbol carries all
/// four keys and no guild number.
/// </summary>
public class GuildSymbolInfo : fcSerializedObject
{
    public long guild_no;
    public byte layer;
    public short symbol_key;
    public GuildSymbolInfo () {
    }
    public void Serialize (fcByteStream stream) {
        Serialize (stream, guild_no);
        Serialize (stream, layer);
        Serialize (stream, symbol_key);
    }
    public void Deserialize (fcByteStream stream) {
        guild_no = Deserialize (stream, guild_no);
        layer = Deserialize (stream, layer);
        symbol_key = Deserialize (stream, symbol_key);
    }
}
/// <summary>
/// A guild number with its member count. The count is a byte, which covers MAX_GUILD_MEMBER_COUNT
/// (50).
/// </summary>
public class GuildMemberCountInfo : fcSerializedObject
{
    public long guild_no;
    public byte member_count;
    public GuildMemberCountInfo () {
    }
    public void Serialize (fcByteStream stream) {
        Serialize (stream, guild_no);
        Serialize (stream, member_count);
    }
    public void Deserialize (fcByteStream stream) {
        guild_no = Deserialize (stream, guild_no);
        member_count = Deserialize (stream, member_count);
    }
}
/// <summary>
/// One pending join request. The stream interleaves the two buffers with the numbers: player_no,
/// name, level, leader_hero_key, sex, message, request_time_seconds.
/// </summary>
public class GuildRequestsToJoin : fcSerializedObject
{
    public ulong player_no;
    public short level;
    public short leader_hero_key;
    public bool sex;
    public int request_time_seconds;
    public char[] name = new char[13];
    public char[] message = new char[65];
    public GuildRequestsToJoin () {
    }
    public void Serialize (fcByteStream stream) {
        Serialize (stream, player_no);
        Serialize (stream, name, -1);
        Serialize (stream, level);
        Serialize (stream, leader_hero_key);
        Serialize (stream, sex);
        Serialize (stream, message, -1);
        Serialize (stream, request_time_seconds);
    }
    public void Deserialize (fcByteStream stream) {
        player_no = Deserialize (stream, player_no);
        name = Deserialize (stream, name, -1);
        level = Deserialize (stream, level);
        leader_hero_key = Deserialize (stream, leader_hero_key);
        sex = Deserialize (stream, sex);
        message = Deserialize (stream, message, -1);
        request_time_seconds = Deserialize (stream, request_time_seconds);
    }
}
/// <summary>
/// One guild log line. sender_name is written first, ahead of log_type, though it is declared after
/// it, and message sits between log_type and value.
/// </summary>
public class GuildLog : fcSerializedObject
{
    public byte log_type;
    public long value;
    public long time;
    public char[] sender_name = new char[13];
    public char[] message = new char[65];
    public GuildLog () {
    }
    public void Serialize (fcByteStream stream) {
        Serialize (stream, sender_name, -1);
        Serialize (stream, log_type);
        Serialize (stream, message, -1);
        Serialize (stream, value);
        Serialize (stream, time);
    }
    public void Deserialize (fcByteStream stream) {
        sender_name = Deserialize (stream, sender_name, -1);
        log_type = Deserialize (stream, log_type);
        message = Deserialize (stream, message, -1);
        value = Deserialize (stream, value);
        time = Deserialize (stream, time);
    }
}
/// <summary>
/// One present entry. sender_name follows no and message_substitution follows message_key, so both
/// buffers sit between numeric fields.
/// </summary>
public class PresentInfo : fcSerializedObject
{
    public ulong no;
    public int message_key;
    public byte attach_type;
    public int attach_value;
    public int attach_count;
    public int expire_time;
    public char[] sender_name = new char[13];
    public char[] message_substitution = new char[25];
    public PresentInfo () {
    }
    public void Serialize (fcByteStream stream) {
        Serialize (stream, no);
        Serialize (stream, sender_name, -1);
        Serialize (stream, message_key);
        Serialize (stream, message_substitution, -1);
        Serialize (stream, attach_type);
        Serialize (stream, attach_value);
        Serialize (stream, attach_count);
        Serialize (stream, expire_time);
    }
    public void Deserialize (fcByteStream stream) {
        no = Deserialize (stream, no);
        sender_name = Deserialize (stream, sender_name, -1);
        message_key = Deserialize (stream, message_key);
        message_substitution = Deserialize (stream, message_substitution, -1);
        attach_type = Deserialize (stream, attach_type);
        attach_value = Deserialize (stream, attach_value);
        attach_count = Deserialize (stream, attach_count);
        expire_time = Deserialize (stream, expire_time);
    }
}
/// <summary>
/// A key with a byte point value, so each point is limited to 0 to 255.
/// </summary>
public class ShopPoint : fcSerializedObject
{
    public uint key;
    public byte point;
    public ShopPoint () {
    }
    public void Serialize (fcByteStream stream) {
        Serialize (stream, key);
        Serialize (stream, point);
    }
    public void Deserialize (fcByteStream stream) {
        key = Deserialize (stream, key);
        point = Deserialize (stream, point);
    }
}
/// <summary>
/// Five bytes per record, so stage, mission, grade, play_count and init_count each range from 0 to
/// 255 on the stream.
/// </summary>
public class BattleRecordInfo : fcSerializedObject
{
    public byte stage;
    public byte mission;
    public byte grade;
    public byte play_count;
    public byte init_count;
    public BattleRecordInfo () {
    }
    public void Serialize (fcByteStream stream) {
        Serialize (stream, stage);
        Serialize (stream, mission);
        Serialize (stream, grade);
        Serialize (stream, play_count);
        Serialize (stream, init_count);
    }
    public void Deserialize (fcByteStream stream) {
        stage = Deserialize (stream, stage);
        mission = Deserialize (stream, mission);
        grade = Deserialize (stream, grade);
        play_count = Deserialize (stream, play_count);
        init_count = Deserialize (stream, init_count);
    }
}
