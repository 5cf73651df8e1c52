/*
 * Reports the numbered achievement at 100 percent and ignores the result.
 */
using UnityEngine;

public class AchievementsMain {
	public static void AchievementUnlock(int number){
		Social.ReportProgress(number.ToString(), 100.0, (bool success)=>{});
	}
}
