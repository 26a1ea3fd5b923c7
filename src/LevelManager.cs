using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// This holds the level in play: its score, its star thresholds, its board and the fly targets
/// that the game screen hands over.
/// </summary>
public class LevelManager
{
    public static LevelManager Instance = new LevelManager();

    public int CurLevelCore;
    /// <summary>
    /// These are the scores of the first, second and third star, in rising order.
    /// </summary>
    public List<int> StarScoreList = new List<int>();
    public Map Map = new Map();
    /// <summary>
    /// These are null while the board holds no such blocker.
    /// </summary>
    public Blocker CoinBlocker;
    public Blocker RedPacketBlocker;

    public Vector3 GetMoneyBtnPos;
    public Vector3 CoinFlyStartPos;
    public Vector3 CoinIconPos;
    public Vector3 RedPacketFlyStartPos;
    public Vector3 ScoreFlyPos;
    public Vector3 PiggyFlyEndPos;
    public Vector3 BomberStartPos;

    /// <summary>
    /// This counts the star thresholds that the score has reached.
    /// </summary>
    public int GetCurrentStarLevel()
    {
        return StarScoreList.FindAll(score => CurLevelCore >= score).Count;
    }

    public void OnReceiveSliderRectPos(Vector3 getMoneyBtnPos, Vector3 coinFlyStartPos, Vector3 coinIconPos, Vector3 redPacketFlyStartPos, Vector3 scoreFlyPos, Vector3 piggyFlyEndPos, Vector3 bomberStartPos)
    {
        GetMoneyBtnPos = getMoneyBtnPos;
        CoinFlyStartPos = coinFlyStartPos;
        CoinIconPos = coinIconPos;
        RedPacketFlyStartPos = redPacketFlyStartPos;
        ScoreFlyPos = scoreFlyPos;
        PiggyFlyEndPos = piggyFlyEndPos;
        BomberStartPos = bomberStartPos;
    }
}
