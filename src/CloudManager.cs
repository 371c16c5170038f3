/*
 * Saves and restores the game's progress through Google Play Games cloud state in slot 1.
 * saveState joins static values from CsGameMgr and the skill classes into one space-separated
 * UTF-8 string and passes it to UpdateState. loadState requests the slot, and the platform then
 * calls OnStateLoaded, which parses the fields back by position. The field order in saveState must
 * match the indexes read in OnStateLoaded. When the cloud and device copies disagree,
 * OnStateConflict keeps the local bytes.
 */
using System;
using System.Text;
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

public class CloudManager : OnStateLoadedListener
{
	public void saveState ()
	{

		// The string holds thirty-six values in a fixed order, indices 0 to 35. Inserting or
		// moving one shifts every later index that OnStateLoaded reads.
		String stateString = CsGameMgr.score + " " + CsGameMgr.playedTimeThisSection + " " + CsGameMgr.forfeittedTime + " " + CsGameMgr.consumedScore + " " + CsGameMgr.forfeittedScore + " "
                                + CsGameMgr.exp + " " + CsGameMgr.level + " " + CsGameMgr.reset + " " + CsGameMgr.statPoint + " "
                + CsGameMgr.pickaxe.getAmount() + " " + CsGameMgr.drill.getAmount() + " " + CsGameMgr.vehicle.getAmount() + " " + CsGameMgr.robot.getAmount() + " " + CsGameMgr.cyborg.getAmount() + " "
                + CsGameMgr.satellite.getAmount() + " " + CsGameMgr.deathstar.getAmount() + " " + CsGameMgr.eater.getAmount() + " "
                + CsGameMgr.str.getAmount() + " " + CsGameMgr.dex.getAmount() + " " + CsGameMgr.ing.getAmount() + " " + CsGameMgr.con.getAmount() + " " + CsGameMgr.luk.getAmount() + " "
                + CsGameMgr.tap + " " + CsGameMgr.essence.getAmount() + " " + CsGameMgr.aether.getAmount() + " " + CsGameMgr.generation + " "
                + CsGameMgr.version + " " + CsGameMgr.accumulatedLevel + " "
                + CsSkillStr.cooldownLeft + " " + CsSkillDex.cooldownLeft + " " + CsSkillInt.cooldownLeft + " " + CsSkillCon.cooldownLeft + " " + CsSkillLuk.cooldownLeft + " "
                + CsGameMgr.planetHpCur + " " + CsGameMgr.planetHpMax + " " + CsGameMgr.destruction;
        
        byte[] data = System.Text.Encoding.UTF8.GetBytes(stateString);
        
        // save to slot 1
        (Social.Active as GooglePlayGames.PlayGamesPlatform).UpdateState(1, data, this);
    }

    /// <summary>
    /// Save results are ignored, whether the save succeeded or not.
    /// </summary>
    public void OnStateSaved(bool success, int slot)
    {
        
    }
    
    /// <summary>
    /// The data comes back later through this object's OnStateLoaded callback, not as a return
    /// value.
    /// </summary>
    public void loadState()
    {
        (Social.Active as GooglePlayGames.PlayGamesPlatform).LoadState(1, this);
    }

    public void OnStateLoaded(bool success, int slot, byte[] loadedState)
    {
        if (success)
        {
            String data = Encoding.UTF8.GetString(loadedState);
            String[] dataList = data.Split(' ');
            // Fewer than 23 fields means even the first block is incomplete, so nothing changes.
            // The later length checks let shorter strings load. Fields are assigned in order, and
            // each return leaves all later values as they were. For example, a 25-field string
            // sets indices 0 to 24 and keeps the current generation and everything after it.
            if (dataList.Length < 23)
            {
                return;
            }
            CsGameMgr.initialTime = Time.time;
            // A malformed number makes Parse throw partway through, leaving the fields before it
            // already overwritten.
            CsGameMgr.score = float.Parse(dataList[0]);
            CsGameMgr.playedTimeThisSectionSoFar = float.Parse(dataList[1]);
            CsGameMgr.forfeittedTime = float.Parse(dataList[2]);
            CsGameMgr.consumedScore = float.Parse(dataList[3]);
            CsGameMgr.forfeittedScore = float.Parse(dataList[4]);
            CsGameMgr.exp = float.Parse(dataList[5]);
            CsGameMgr.level = int.Parse(dataList[6]);
            CsGameMgr.reset = int.Parse(dataList[7]);
            CsGameMgr.statPoint = int.Parse(dataList[8]);
            CsGameMgr.pickaxe.setAmount(int.Parse(dataList[9]));
            CsGameMgr.drill.setAmount(int.Parse(dataList[10]));
            CsGameMgr.vehicle.setAmount(int.Parse(dataList[11]));
            CsGameMgr.robot.setAmount(int.Parse(dataList[12]));
            CsGameMgr.cyborg.setAmount(int.Parse(dataList[13]));
            CsGameMgr.satellite.setAmount(int.Parse(dataList[14]));
            CsGameMgr.deathstar.setAmount(int.Parse(dataList[15]));
            CsGameMgr.eater.setAmount(int.Parse(dataList[16]));
            CsGameMgr.str.setAmount(int.Parse(dataList[17]));
            CsGameMgr.dex.setAmount(int.Parse(dataList[18]));
            CsGameMgr.ing.setAmount(int.Parse(dataList[19]));
            CsGameMgr.con.setAmount(int.Parse(dataList[20]));
            CsGameMgr.luk.setAmount(int.Parse(dataList[21]));
            CsGameMgr.tap = int.Parse(dataList[22]);
            if (dataList.Length < 25)
            {
                return;
            }
            CsGameMgr.essence.setAmount(int.Parse(dataList[23]));
            CsGameMgr.aether.setAmount(int.Parse(dataList[24]));
            if (dataList.Length < 26)
            {
                return;
            }
            CsGameMgr.generation = int.Parse(dataList[25]);
            // Index 26 is passed over; the next value read is index 27.
            if (dataList.Length < 27)
            {
                return;
            }
            if (dataList.Length < 28)
            {
                return;
            }
            CsGameMgr.accumulatedLevel = int.Parse(dataList[27]);
            // The last block needs all 36 fields, indices 28 to 35.
            if (dataList.Length < 36)
            {
                return;
            }
            CsSkillStr.cooldownLeft = int.Parse(dataList[28]);
            CsSkillDex.cooldownLeft = int.Parse(dataList[29]);
            CsSkillInt.cooldownLeft = int.Parse(dataList[30]);
            CsSkillCon.cooldownLeft = int.Parse(dataList[31]);
            CsSkillLuk.cooldownLeft = int.Parse(dataList[32]);
            CsGameMgr.planetHpCur = int.Parse(dataList[33]);
            CsGameMgr.planetHpMax = int.Parse(dataList[34]);
            CsGameMgr.destruction = int.Parse(dataList[35]);
        }
        else
        {
        }
    }
    /// <summary>
    /// Returning the local bytes unchanged resolves a conflict in favour of this device's copy.
    /// </summary>
    public byte[] OnStateConflict(int slot, byte[] local, byte[] server)
    {
        return local;
    }
}
