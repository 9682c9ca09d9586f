/*
 * Builds fixed demo data in Awake: ticker messages, forty leaderboard rows, nine credit entries,
 * four kill statistics and five score statistics, each held in a public ArrayList. Other panels
 * read these lists in their Start, which Unity runs after Awake for objects present at load. The
 * lists are untyped; UILeaderboards and UICredits cast their items back to PlayerScore and
 * CreditEntry.
 */
using System.Collections;
using UnityEngine;

public class UISampleData : MonoBehaviour
{
    /// <summary>
    /// Unity does not serialise ArrayList fields, so none of these are set in the inspector; their
    /// contents come from code, here Awake.
    /// </summary>
    public ArrayList tickerData;
    public ArrayList leaderboardsData;
    public ArrayList creditsData;
    public  ArrayList killStats;
    public ArrayList scoreStats;

    void Awake()
    {
        // Seven messages, which the main menu adds to its ticker in this order.
        tickerData = new ArrayList();
        tickerData.Add("STRIKE TEAM");
        tickerData.Add("HYDRA");
        tickerData.Add("STRIKE TEAM");
        tickerData.Add("HYDRA");
        tickerData.Add("STRIKE TEAM");
        tickerData.Add("HYDRA");
        tickerData.Add(string.Empty);

        leaderboardsData = new ArrayList();
        // Row i has position i (starting at 0), multiplier i times 10, time i times 34 and score i
        // times 1000; row 3 gives 30, 102 and 3000.
        for (int i = 0; i < 40; i++)
        {
            PlayerScore playerData = new PlayerScore();
            playerData.playerPosition = i;
            playerData.playerName = "PlayerName: " + i;
            playerData.playerMultiplier = i * 10;
            playerData.playerTime = i * 34;
            playerData.playerScore = i * 1000;
            leaderboardsData.Add(playerData);
        }
        
        // The credits crawl shows these in the order they are added to creditsData below, one
        // entry at a time.
        CreditEntry credits1 = new CreditEntry();
        credits1.CreditName = "Ben Carter, Lin Zhao & Omar Reed";
        credits1.CreditTitle = "Developers";

        CreditEntry credits2 = new CreditEntry();
        credits2.CreditName = "Tom Harlow, Ivan Sokolov, Mark Diaz, Arjun Mehta & Pierre Dubois";
        credits2.CreditTitle = "3D Character Design";

        CreditEntry credits3 = new CreditEntry();
        credits3.CreditName = "Paul K. & Ruslan Ibragimov";
        credits3.CreditTitle = "3D Environments";

        CreditEntry credits4 = new CreditEntry();
        credits4.CreditName = "Oleg Petrenko & Dmitri Volkov";
        credits4.CreditTitle = "Special Effects";

        CreditEntry credits5 = new CreditEntry();
        credits5.CreditName = "Yuri Belov & Sergei Orlov";
        credits5.CreditTitle = "2D Art";

        CreditEntry credits6 = new CreditEntry();
        credits6.CreditName = "Tom Harlow";
        credits6.CreditTitle = "Music";

        CreditEntry credits7 = new CreditEntry();
        credits7.CreditName = "Anna Fields, Laura Cruz, Emma Hale, Jack Norton & Sean Price";
        credits7.CreditTitle = "Voice Actors";

        CreditEntry credits8 = new CreditEntry();
        credits8.CreditName = "Oleg Petrenko";
        credits8.CreditTitle = "Sound Effects";

        CreditEntry credits9 = new CreditEntry();
        credits9.CreditName = "Piotr Nowak & Marek Zielny";
        credits9.CreditTitle = "Animation";

        // UICredits stops after the last of these nine entries, so their count sets how long the
        // crawl runs.
        creditsData = new ArrayList();
        creditsData.Add(credits1);
        creditsData.Add(credits2);
        creditsData.Add(credits3);
        creditsData.Add(credits4);
        creditsData.Add(credits5);
        creditsData.Add(credits6);
        creditsData.Add(credits7);
        creditsData.Add(credits8);
        creditsData.Add(credits9);

        PieStat killStat1 = new PieStat();
        killStat1.StatName = "Aliens killed with Slashes";
        killStat1.StatValue = 550;

        PieStat killStat2 = new PieStat();
        killStat2.StatName = "Aliens killed with Taps";
        killStat2.StatValue = 275;

        PieStat killStat3 = new PieStat();
        killStat3.StatName = "Aliens killed with Circles";
        killStat3.StatValue = 75;

        PieStat killStat4 = new PieStat();
        killStat4.StatName = "Aliens killed with Drones";
        killStat4.StatValue = 420;

        // Four values, 550, 275, 75 and 420, which total 1320.
        killStats = new ArrayList();
        killStats.Add(killStat1);
        killStats.Add(killStat2);
        killStats.Add(killStat3);
        killStats.Add(killStat4);

        GenericStat scoreStat1 = new GenericStat();
        scoreStat1.StatName = "BEST SCORE";
        scoreStat1.StatValue = 250000000;

        GenericStat scoreStat2 = new GenericStat();
        scoreStat2.StatName = "BEST MULTIPLIER";
        scoreStat2.StatValue = 500;

        // Only this stat and the total-time stat set StatFormat to "time"; the other three keep
        // whatever default GenericStat gives.
        GenericStat scoreStat3 = new GenericStat();
        scoreStat3.StatName = "LONGEST RUN";
        scoreStat3.StatValue = 26542;
        scoreStat3.StatFormat = "time";

        GenericStat scoreStat4 = new GenericStat();
        scoreStat4.StatName = "GAMES PLAYED";
        scoreStat4.StatValue = 72;

        GenericStat scoreStat5 = new GenericStat();
        scoreStat5.StatName = "TOTAL TIME PLAYED";
        scoreStat5.StatValue = 254025;
        scoreStat5.StatFormat = "time";

        // Readers of scoreStats see the stats in the order they are added here.
        scoreStats = new ArrayList();
        scoreStats.Add(scoreStat1);
        scoreStats.Add(scoreStat2);
        scoreStats.Add(scoreStat3);
        scoreStats.Add(scoreStat4);
        scoreStats.Add(scoreStat5);
    }

    void Update()
    {
    
    }
}
