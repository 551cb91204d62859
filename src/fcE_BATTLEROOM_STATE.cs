// Battle room state; sent by the game server (BattleRoomStateAck.status).
public enum fcE_BATTLEROOM_STATE
{
	None = 0,
	GameStart = 1,
	Run = 2,
	GameClear = 3,
	GameOver = 4,
	TimeOver = 5,
}
