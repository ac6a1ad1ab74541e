/*
 * Unlocks game-service achievements from five running totals (points, games, days, spaceships,
 * trails) by checking each against fixed tiers through GameManager.unlockAchievement. It keeps no
 * state, so each call re-requests every tier the totals currently reach.
 */
using UnityEngine;

public class AddAchievement{
	/// <summary>
	/// Each threshold is a separate if, not an else-if, so every lower tier is requested along with
	/// the highest one reached. For example, point 130 requests POINTS_1, POINTS_2 and POINTS_3.
	/// Negative or zero totals request nothing.
	/// </summary>
	public static void GetAchievement(int point,int games,int days,int spaceship,int trails)
	{
		if (point >= 25) {
			GameManager.unlockAchievement ("ACHIEVEMENT_ID_POINTS_1");
		}
		if (point >= 50) {
			GameManager.unlockAchievement ("ACHIEVEMENT_ID_POINTS_2");
		}
		if (point >= 125) {
			GameManager.unlockAchievement ("ACHIEVEMENT_ID_POINTS_3");
		}
		if (point >= 250) {
			GameManager.unlockAchievement ("ACHIEVEMENT_ID_POINTS_4");
		}
		if (point >= 500) {
			GameManager.unlockAchievement ("ACHIEVEMENT_ID_POINTS_5");
		}
		// Game-count tiers run from 25 up to 1000 games, with six steps instead of five.
		if (games >= 25) {
			GameManager.unlockAchievement ("ACHIEVEMENT_ID_GAMES_1");
		}
		if (games >= 50) {
			GameManager.unlockAchievement ("ACHIEVEMENT_ID_GAMES_2");
		}
		if (games >= 100) {
			GameManager.unlockAchievement ("ACHIEVEMENT_ID_GAMES_3");
		}
		if (games >= 200) {
			GameManager.unlockAchievement ("ACHIEVEMENT_ID_GAMES_4");
		}
		if (games >= 500) {
			GameManager.unlockAchievement ("ACHIEVEMENT_ID_GAMES_5");
		}
		if (games >= 1000) {
			GameManager.unlockAchievement ("ACHIEVEMENT_ID_GAMES_6");
		}
		// Days need only 2, 4 and 7, so three tiers cover this total.
		if (days >= 2) {
			GameManager.unlockAchievement ("ACHIEVEMENT_ID_DAYS_1");
		}
		if (days >= 4) {
			GameManager.unlockAchievement ("ACHIEVEMENT_ID_DAYS_2");
		}
		if (days >= 7) {
			GameManager.unlockAchievement ("ACHIEVEMENT_ID_DAYS_3");
		}
		// The top spaceship tier sits at 23, only three above the tier at 20.
		if (spaceship >= 3) {
			GameManager.unlockAchievement ("ACHIEVEMENT_ID_SPACESHIP_1");
		}
		if (spaceship >= 6) {
			GameManager.unlockAchievement ("ACHIEVEMENT_ID_SPACESHIP_2");
		}
		if (spaceship >= 10) {
			GameManager.unlockAchievement ("ACHIEVEMENT_ID_SPACESHIP_3");
		}
		if (spaceship >= 20) {
			GameManager.unlockAchievement ("ACHIEVEMENT_ID_SPACESHIP_4");
		}
		if (spaceship >= 23) {
			GameManager.unlockAchievement ("ACHIEVEMENT_ID_SPACESHIP_5");
		}
		// Trail tiers stop at 15, so larger counts add nothing further.
		if (trails >= 3) {
			GameManager.unlockAchievement ("ACHIEVEMENT_ID_TRAILS_1");
		}
		if (trails >= 5) {
			GameManager.unlockAchievement ("ACHIEVEMENT_ID_TRAILS_2");
		}
		if (trails >= 8) {
			GameManager.unlockAchievement ("ACHIEVEMENT_ID_TRAILS_3");
		}
		if (trails >= 12) {
			GameManager.unlockAchievement ("ACHIEVEMENT_ID_TRAILS_4");
		}
		if (trails >= 15) {
			GameManager.unlockAchievement ("ACHIEVEMENT_ID_TRAILS_5");
		}

	}
}
