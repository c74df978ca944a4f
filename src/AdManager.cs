/*
 * Plays a video ad when the scene starts. It does so only after a finished networked match,
 * outside the Training and Tutorial modes, and only while the saved ad-block flag is off. The
 * normal and rewarded show methods both send the ad outcome to the same HandleResult callback.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class AdManager : MonoBehaviour {
    void Start () {
        if(Data.data.gamemode != "Training" && Data.data.gamemode != "Tutorial") {
            // This needs a scene object named "Network" that carries NetworkMgr. Without it, Find
            // returns null and this line throws.
            if(GameObject.Find("Network").GetComponent<NetworkMgr>().gameFinished == true) {
                if(!Data.data.adBlock) {
                    ShowNormalAd();
                }
            }
        }
    }

	public void ShowNormalAd() {
        if (Advertisement.IsReady()) {
            var options = new ShowOptions { resultCallback = HandleResult };
            Advertisement.Show("video", options);
        }
    }

    public void ShowRewardedAd() {
        if (Advertisement.IsReady("rewardedVideo")) {
            var options = new ShowOptions { resultCallback = HandleResult };
            Advertisement.Show("rewardedVideo", options);
        }
    }

    void HandleResult(ShowResult result) {
        switch (result) {
            case ShowResult.Finished: {
                break;
            }
            case ShowResult.Skipped: {
                break;
            }
            case ShowResult.Failed: {
                break;
            }
        }
    }
}
