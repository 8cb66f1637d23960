/*
 * On a click, the component first checks network reachability and, when offline, activates the
 * assigned popup object. Otherwise it shows the leaderboards if the player is signed in; if not,
 * it only starts authentication, so the player must click again after signing in.
 * CloseInternetPopup hides the popup again.
 */
using UnityEngine;

public class LeaderboardClick : MonoBehaviour
{
    /// <summary>
    /// Must be assigned in the Inspector: both the offline branch and CloseInternetPopup call
    /// SetActive on it.
    /// </summary>
    public GameObject noInternetNew;
    #region MonoBehaviour
    void OnMouseDown()
    {
        if(Application.internetReachability == NetworkReachability.NotReachable)
        {
            noInternetNew.SetActive(true);
        }
        else
        {
            RankingAction();
        }
    }
    #endregion

    #region ILeaderboardDelegate
    private void RankingAction()
    {
        if (GameServices.IsPlayerAuthenticated())
        {
            GameServices.ShowLeaderboards();
        }
        else
        {
            GameServicesNotAuthd();
        }
    }

    private void GameServicesNotAuthd()
    {
        Debug.Log("GameServices not authenticated");

        // We now try to authenticate the player
        GameServices.AuthenticatePlayer();
    }
    #endregion

    public void CloseInternetPopup()
    {
        noInternetNew.SetActive(false);
    }
}
