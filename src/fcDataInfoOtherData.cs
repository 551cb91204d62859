/*
 * Feeds rows of a data sheet to the other-data object reached through
 * fcDataManager.Instance._other_data. fcDataInfoOtherDataList reads a category name plus five
 * string parameters, converts the name to fcE_OTHER_CATEGORY_TYPE and hands itself to the method
 * picked for that category, so how the parameters are parsed is left to that method.
 * fcDataInfoOtherDataOne instead reads a fixed set of typed cells (an int, a string, two floats
 * and a bool) under a name and passes itself to SetData. In both classes every cell read must
 * succeed before anything is handed over.
 */
using System.Runtime.CompilerServices;
using System;

/// <summary>
/// 시트의 컬럼 1개 그대로 리스트로 관리하는 구조.
/// </summary>
public class fcDataInfoOtherDataList : fcDataInfoBase
{
    /// <summary>
    /// Starts at the Count sentinel, so an instance that has not loaded, or whose Load stopped
    /// before the Type cell was converted, holds no real category.
    /// </summary>
    public fcE_OTHER_CATEGORY_TYPE _type = fcE_OTHER_CATEGORY_TYPE.Count;

    /// <summary>
    /// Five parameter cells kept exactly as the sheet text; their meaning depends on _type and is
    /// decided by whichever _other_data method the category is routed to.
    /// </summary>
    public string _param1;
    public string _param2;
    public string _param3;
    public string _param4;
    public string _param5;

    #region GameDevelopment

    /// <summary>
    /// Returns false as soon as base loading or any cell read fails, and then nothing is handed
    /// over; otherwise the result is the handler's own bool, so a handler that rejects the row
    /// makes the whole load fail.
    /// </summary>
    public override bool Load(fcDataSheet dataSheet)
    {
        // base.Load runs before any cell here; if it fails, no cell is read.
        if (!base.Load(dataSheet))
            return false;

        // Scratch buffer for the Type text, which is kept only in its converted form.
        string str = string.Empty;

        // type
        if (!dataSheet.GetData<string>("Type", ref str)) // throw
            return false;
        // The category is fixed before the parameters are read, but it is only acted on at the
        // dispatch below, once all five parameters are filled in.
        _type = fcDataType.GetOtherCategoryType(str);


        // param1
        if (!dataSheet.GetData<string>("Param1", ref _param1)) // throw
            return false;

        // Param2 to Param5 are read for every category alike; a missing cell fails the load
        // whatever the category is.
        if (!dataSheet.GetData<string>("Param2", ref _param2)) // throw
            return false;

        if (!dataSheet.GetData<string>("Param3", ref _param3)) // throw
            return false;

        if (!dataSheet.GetData<string>("Param4", ref _param4)) // throw
            return false;

        if (!dataSheet.GetData<string>("Param5", ref _param5)) // throw
            return false;

        // Routes the fully loaded row by category; each case passes this instance to one method of
        // _other_data and returns that method's bool unchanged.
        switch(_type)
        {
            case fcE_OTHER_CATEGORY_TYPE.ItemReinforceValue:
                // Every case dereferences _other_data through fcDataManager.Instance, so that
                // object must be set before rows of this sheet are loaded.
                return fcDataManager.Instance._other_data.AddItemReinfoceValue(this);
            // DecomposeRewardReinforce, DecomposeRewardOptionChange, ReinforceResetCaratCost and
            // OptionChangeResetCaratCost all go to the same AddGradeDataList call, so the row's
            // own _type is what marks which of these categories it belongs to.
            case fcE_OTHER_CATEGORY_TYPE.DecomposeRewardReinforce:
                return fcDataManager.Instance._other_data.AddGradeDataList(this);
            case fcE_OTHER_CATEGORY_TYPE.DecomposeRewardOptionChange:
                return fcDataManager.Instance._other_data.AddGradeDataList(this);
            case fcE_OTHER_CATEGORY_TYPE.ReinforceResetCaratCost:
                return fcDataManager.Instance._other_data.AddGradeDataList(this);
            case fcE_OTHER_CATEGORY_TYPE.ReinforceCost:
                return fcDataManager.Instance._other_data.AddReinforceCost(this);
            case fcE_OTHER_CATEGORY_TYPE.OptionChangeCost:
                return fcDataManager.Instance._other_data.AddOptionChangeCost(this);
            case fcE_OTHER_CATEGORY_TYPE.OptionChangeResetCaratCost:
                return fcDataManager.Instance._other_data.AddGradeDataList(this);
            case fcE_OTHER_CATEGORY_TYPE.MissionInfo:
                return fcDataManager.Instance._other_data.AddMissionInfo(this);
            case fcE_OTHER_CATEGORY_TYPE.ItemGradeDropProbability:
                return fcDataManager.Instance._other_data.AddItemGradeDropProbability(this);
            case fcE_OTHER_CATEGORY_TYPE.CharacterStartSkill:
                return fcDataManager.Instance._other_data.AddCharacterStartSkill(this);
            case fcE_OTHER_CATEGORY_TYPE.SkillstoneIndexRestrictionLevel:
                return fcDataManager.Instance._other_data.AddSkillstoneIndexRestrictionLevelInfo(this);
            case fcE_OTHER_CATEGORY_TYPE.SkillstoneReinforceAndGradeUpgradeGoldCost:
                return fcDataManager.Instance._other_data.AddSkillstoneReinforceAndGradeUpgradeGoldCost(this);
            case fcE_OTHER_CATEGORY_TYPE.StatMinMaxValue:
                return fcDataManager.Instance._other_data.AddStatMinMaxValue(this);
            case fcE_OTHER_CATEGORY_TYPE.BossInfo:
                return fcDataManager.Instance._other_data.AddBossInfo(this);
            case fcE_OTHER_CATEGORY_TYPE.WorldBossRankingReward:
                return fcDataManager.Instance._other_data.AddWorldBossRankingReward(this);
            case fcE_OTHER_CATEGORY_TYPE.WorldBossStepClearReward:
                return fcDataManager.Instance._other_data.AddWorldBossStepClearReward(this);
            case fcE_OTHER_CATEGORY_TYPE.TutorialSkillKey:
                return fcDataManager.Instance._other_data.AddTutorialSkillKey(this);
            case fcE_OTHER_CATEGORY_TYPE.CharacterStateInfo:
                return fcDataManager.Instance._other_data.AddCharacterStateInfo(this);
            case fcE_OTHER_CATEGORY_TYPE.ShopInitCost:
                return fcDataManager.Instance._other_data.AddShopInitCost(this);
            case fcE_OTHER_CATEGORY_TYPE.ShopSlotExpandCost:
                return fcDataManager.Instance._other_data.AddShopSlotExpandCost(this);
            case fcE_OTHER_CATEGORY_TYPE.ShopInfo:
                return fcDataManager.Instance._other_data.AddShopInfo(this);
            case fcE_OTHER_CATEGORY_TYPE.DailyDungeon:
                return fcDataManager.Instance._other_data.AddDailyDungeon(this);
            case fcE_OTHER_CATEGORY_TYPE.MissionInitCost:
                return fcDataManager.Instance._other_data.AddMissionInitCost(this);
            case fcE_OTHER_CATEGORY_TYPE.StaminaPurchaseCost:
                return fcDataManager.Instance._other_data.AddStaminaPurchaseCost(this);
            case fcE_OTHER_CATEGORY_TYPE.OptionSkillChangeCost:
                return fcDataManager.Instance._other_data.AddOptionSkillChangeCost(this);
            case fcE_OTHER_CATEGORY_TYPE.GameTip:
                return fcDataManager.Instance._other_data.AddGameTip(this);
            case fcE_OTHER_CATEGORY_TYPE.OptionGameTip:
                return fcDataManager.Instance._other_data.AddOptionGameTip(this);
            case fcE_OTHER_CATEGORY_TYPE.CurrencyImage:
                return fcDataManager.Instance._other_data.AddCurrencyImage(this);
            case fcE_OTHER_CATEGORY_TYPE.GameContentsOnOff:
                return fcDataManager.Instance._other_data.AddGameContentsOnOff(this);
            case fcE_OTHER_CATEGORY_TYPE.BuyCaratRewardPoint:
                return fcDataManager.Instance._other_data.AddBuyCaratRewardPoint(this);
            case fcE_OTHER_CATEGORY_TYPE.CreateHeroEquipItem:
                return fcDataManager.Instance._other_data.AddCreateHeroEquipItem(this);
            case fcE_OTHER_CATEGORY_TYPE.HeroCharacterViewScale:
                return fcDataManager.Instance._other_data.AddHeroCharacterViewScale(this);
            // EquipItemSalesPrice is a further category sent to AddGradeDataList, listed apart
            // from the other grade-data cases.
            case fcE_OTHER_CATEGORY_TYPE.EquipItemSalesPrice:
                return fcDataManager.Instance._other_data.AddGradeDataList(this);
            // The two reinforce-effect levels share one handler and differ only by the second
            // argument: Lv1 passes 0 and Lv2 passes 1, so the level is given as a zero-based
            // index.
            case fcE_OTHER_CATEGORY_TYPE.HeroCharacterViewReinforceEffect_Lv1:
                return fcDataManager.Instance._other_data.AddHeroCharacterViewReinforceEffect(this, 0);
            case fcE_OTHER_CATEGORY_TYPE.HeroCharacterViewReinforceEffect_Lv2:
                return fcDataManager.Instance._other_data.AddHeroCharacterViewReinforceEffect(this, 1);
            case fcE_OTHER_CATEGORY_TYPE.DeathMatchOpenTime:
                return fcDataManager.Instance._other_data.AddDeathMatchOpenTime(this);
            // These three cases call methods named without the Add prefix but are routed the same
            // way as the others, with their bool result returned.
            case fcE_OTHER_CATEGORY_TYPE.DeathMatchStartRating:
                return fcDataManager.Instance._other_data.DeathMatchStartRating(this);
            case fcE_OTHER_CATEGORY_TYPE.TrainingZoneMonsterList:
                return fcDataManager.Instance._other_data.TrainingZoneMonsterList(this);
            case fcE_OTHER_CATEGORY_TYPE.TrainingZoneKillCount:
                return fcDataManager.Instance._other_data.TrainingZoneKillCount(this);
            case fcE_OTHER_CATEGORY_TYPE.DeathMatchRankingReward:
                return fcDataManager.Instance._other_data.AddDeathMatchRankingReward(this);
            case fcE_OTHER_CATEGORY_TYPE.ArtifactReinforceCost:
                return fcDataManager.Instance._other_data.AddArtifactReinforceCost(this);
            case fcE_OTHER_CATEGORY_TYPE.ArtifactReinforceApplyExp:
                return fcDataManager.Instance._other_data.AddArtifactReinforceApplyExp(this);
            case fcE_OTHER_CATEGORY_TYPE.ArtifactMaxExp:
                return fcDataManager.Instance._other_data.AddArtifactMaxExp(this);
            case fcE_OTHER_CATEGORY_TYPE.ArtifactTrans:
                return fcDataManager.Instance._other_data.AddArtifactTrans(this);
            case fcE_OTHER_CATEGORY_TYPE.MissionClearTimeRate:
                return fcDataManager.Instance._other_data.AddMIssionClearTimeRate(this);
            case fcE_OTHER_CATEGORY_TYPE.HeroLevelDescription:
                return fcDataManager.Instance._other_data.AddHeroLevelDesc(this);
            case fcE_OTHER_CATEGORY_TYPE.RaidOpenIndex:
                return fcDataManager.Instance._other_data.AddRaidOpenIndex(this);
            case fcE_OTHER_CATEGORY_TYPE.AngelStonePoint:
                return fcDataManager.Instance._other_data.AddAngelstonePoint(this);
            // DefenceMissionStepReward rows are handed to AddEndlessDungeonStepClearReward; the
            // category and the handler carry different names.
            case fcE_OTHER_CATEGORY_TYPE.DefenceMissionStepReward:
                return fcDataManager.Instance._other_data.AddEndlessDungeonStepClearReward(this);
            case fcE_OTHER_CATEGORY_TYPE.SkillReinforceMaxLevel:
                return fcDataManager.Instance._other_data.AddSkillReinforceMaxLevel(this);
            case fcE_OTHER_CATEGORY_TYPE.SkillReinforceNeedCount:
                return fcDataManager.Instance._other_data.AddSkillReinforceNeedCount(this);
            case fcE_OTHER_CATEGORY_TYPE.SkillReinforceNeedMaterial:
                return fcDataManager.Instance._other_data.AddSkillReinforceNeedMaterial(this);
            case fcE_OTHER_CATEGORY_TYPE.GuildMatchMap:
                return fcDataManager.Instance._other_data.AddGuildMatchMap(this);
            case fcE_OTHER_CATEGORY_TYPE.GuildMatchReward:
                return fcDataManager.Instance._other_data.AddGuildMatchReward(this);
            case fcE_OTHER_CATEGORY_TYPE.GuildMatchStage:
                return fcDataManager.Instance._other_data.AddGuildMatchStage(this);
            case fcE_OTHER_CATEGORY_TYPE.GuildMatchTime:
                return fcDataManager.Instance._other_data.AddGuildMatchTime(this);
            case fcE_OTHER_CATEGORY_TYPE.SkillTranscendenceMaterial:
                return fcDataManager.Instance._other_data.AddSkillTranscendenceMaterial(this);
            case fcE_OTHER_CATEGORY_TYPE.GamePointType:
                return fcDataManager.Instance._other_data.AddGamePointType(this);
            case fcE_OTHER_CATEGORY_TYPE.MissionMonsterStat:
                return fcDataManager.Instance._other_data.AddMissionMonsterStat(this);
            case fcE_OTHER_CATEGORY_TYPE.MaxItemReinforceTierup:
                return fcDataManager.Instance._other_data.AddMaxItemReinforceTierup(this);
            case fcE_OTHER_CATEGORY_TYPE.ReinforceTierupCost:
                return fcDataManager.Instance._other_data.AddReinforceTierupCost(this);
            case fcE_OTHER_CATEGORY_TYPE.GuildMatchBuffList:
                return fcDataManager.Instance._other_data.AddGuildMatchBuffList(this);
            case fcE_OTHER_CATEGORY_TYPE.GuildMatchHeroKillReward:
                return fcDataManager.Instance._other_data.AddGuildMatchHeroKillReward(this);
            case fcE_OTHER_CATEGORY_TYPE.GuildMatchTower:
                return fcDataManager.Instance._other_data.AddGuildMatchTower(this);
            case fcE_OTHER_CATEGORY_TYPE.AvatarOptionUpgrade:
                return fcDataManager.Instance._other_data.AddAvatarOptionUpgrade(this);
            case fcE_OTHER_CATEGORY_TYPE.AvatarUpgradeCost:
                return fcDataManager.Instance._other_data.AddAvatarUpgradeCost(this);
            case fcE_OTHER_CATEGORY_TYPE.AvatatTransferOptionCost:
                return fcDataManager.Instance._other_data.AddAvatarTransferOptionCost(this);
            case fcE_OTHER_CATEGORY_TYPE.GuildMatchMapKey:
                return fcDataManager.Instance._other_data.AddGuildMatchMapKeyInfo(this);
            case fcE_OTHER_CATEGORY_TYPE.MissionAutoFunctionActive:
                return fcDataManager.Instance._other_data.AddMissionAutoFunctionActive(this);
            case fcE_OTHER_CATEGORY_TYPE.QuickMenuInfo:
                return fcDataManager.Instance._other_data.AddQuickMenuInfo(this);
            case fcE_OTHER_CATEGORY_TYPE.DeathMatchAddPoint:
                return fcDataManager.Instance._other_data.AddDeathMatchAddPoint(this);
            case fcE_OTHER_CATEGORY_TYPE.RecommendShopProduct:
                return fcDataManager.Instance._other_data.AddRecommendShopProduct(this);
            case fcE_OTHER_CATEGORY_TYPE.RankingMatchDummy:
                return fcDataManager.Instance._other_data.AddRankingMatchDummy(this);
            case fcE_OTHER_CATEGORY_TYPE.RankingMatchRankingReward:
                return fcDataManager.Instance._other_data.AddRankingMatchRankingReward(this);
            case fcE_OTHER_CATEGORY_TYPE.RankingMatchMatchingRate:
                return fcDataManager.Instance._other_data.AddRankingMatchMatchingRate(this);
            case fcE_OTHER_CATEGORY_TYPE.TimeContentsInfo:
                return fcDataManager.Instance._other_data.AddTimeContentsInfo(this);
        }
        // Reached for any category with no case above, including the Count sentinel: the row is
        // loaded but handed to no handler, and Load still reports success.
        return true;
    }
    #endregion
}

/// <summary>
/// 시트의 컬럼 1개에 여러 데이터가 표현되는 구조.
/// </summary>
public class fcDataInfoOtherDataOne : fcDataInfoBase
{
    /// <summary>
    /// Typed slots, one per sheet column Int1, String1, Float1, Float2 and Bool1; the 0, 0f and
    /// false defaults are what the fields hold before Load.
    /// </summary>
    public int _int_data1 = 0;
    public string _string_data1;
    public float _float_data1 = 0f;
    public float _float_data2 = 0f;
    public bool _bool_data1 = false;

    #region GameDevelopment
    /// <summary>
    /// 로드
    /// </summary>
    public override bool Load(fcDataSheet dataSheet)
    {
        if (!base.Load(dataSheet))
            return false;

        // The row's identity comes from the Name cell, read into the inherited _name field right
        // after base loading.
        if (!dataSheet.GetData<string>("Name", ref _name))
            return false;

        // The remaining columns follow in the order String1, Float1, Float2, Bool1, and the first
        // failed read stops the load before SetData is reached.
        if (!dataSheet.GetData<int>("Int1", ref _int_data1)) //throw
            return false;

        if (!dataSheet.GetData<string>("String1", ref _string_data1))
            return false;

        if (!dataSheet.GetData<float>("Float1", ref _float_data1))
            return false;

        if (!dataSheet.GetData<float>("Float2", ref _float_data2))
            return false;

        if (!dataSheet.GetData<bool>("Bool1", ref _bool_data1))
            return false;

        // Handing over happens only after all six cells are read, and the load reports success
        // without any result from SetData, unlike the list class whose result follows its handler.
        fcDataManager.Instance._other_data.SetData(this);
        return true;
    }

    #endregion
}
