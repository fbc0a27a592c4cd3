/*
 * Shows the "moreApps" app shelf of the shared ad reward controller when that location is ready,
 * and does nothing otherwise; either way it finishes after one frame.
 */
using System.Collections;
using UnityEngine;

[AddComponentMenu("Game/Action/MoreGames Show")]
public class GameActionMoreGamesShow : GameAction {

    protected override IEnumerator ActionProcess (int paramName = -1)
    {
        GameDirector.ShowHints ("show more games.");
        if (TallenorAdRewardController.SharedController.AppShelfLocationIsReady ("moreApps")) {
            TallenorAdRewardController.SharedController.AppShelfShow ("moreApps");
        }

        yield return null;
        Finished (paramName);
    }
}
