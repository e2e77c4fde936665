/*
 * Posts the player's combined best score to Idnet. When signed in, the three per-planet bests are
 * read from Idnet storage asynchronously, their sum is posted as a highscore, and the leaderboard
 * is then shown. When not signed in, the sum from PlayerPrefs is set as the current user's best
 * score and sign-in is opened.
 */
using UnityEngine;

public class PostBestScore : MonoBehaviour {

    public string planet;
    /// <summary>
    /// Per-planet bests written by the read callbacks and summed by PostTotal.
    /// </summary>
    private int sT,sO,sA; 

    public void PostScore()
    {
        if (Idnet.User.LoggedIn())
        {
            Debug.Log("bb");
            // A failed read counts as zero for that planet. The total is posted once all three
            // reads have answered.
            int answered = 0;
            Idnet.I.Get<int>("ScoreTerre", (keyValuePair, getException) =>
            {
                if (getException != null)
                {
                    sT = 0;
                }
                else
                {
                    sT = keyValuePair.Value;
                }
                PostTotal();
             });
            Idnet.I.Get<int>("ScoreOsiris", (keyValuePair, getException) =>
            {
                if (getException != null)
                {
                    sO = 0;
                }
                else
                {
                    sO = keyValuePair.Value;
                }
                PostTotal();
             });
            Idnet.I.Get<int>("ScoreAberdeen", (keyValuePair, getException) =>
            {
                if (getException != null)
                {
                    sA = 0;
                }
                else
                {
                    sA = keyValuePair.Value;
                }
                PostTotal();
            });

            void PostTotal()
            {
                // The first two answers return here; only the third, whichever key it is, reaches
                // the sum. Example: bests of 120, 0 from a failed read, and 80 post 200.
                if (++answered < 3)
                    return;

                // Sign-in is checked again when the last read answers; if the user is no longer
                // signed in, the sum goes on the current user and sign-in is opened instead of
                // posting.
                if (!Idnet.User.LoggedIn())
                {
                    Idnet.User.Current.BestScore = sT + sO + sA;
                    Idnet.I.LoginRegister((loginRegisterException) =>
                    {
                        if (Idnet.User.LoggedIn())
                        {
                            Debug.Log("User logged in: Nickname " + Idnet.User.Current.Nickname);
                        }
                    });
                }
                else
                {
                    Idnet.I.PostHighscore(sT + sO + sA, (score, postHighscoreException) =>
                    {
                        if (postHighscoreException != null)
                        {
                            Debug.LogException(postHighscoreException);
                        }
                        else
                        {
                            // The leaderboard opens only after a successful post.
                            Idnet.I.Leaderboard();
                        }
                 });
                }
            }
        }
        else
        {
            // Not signed in: the total of the bests kept in PlayerPrefs goes on the current user
            // before sign-in is opened.
            Idnet.User.Current.BestScore = PlayerPrefs.GetInt("sT") + PlayerPrefs.GetInt("s0") + PlayerPrefs.GetInt("sA");
            Idnet.I.LoginRegister((loginRegisterException) =>
            {
                if (Idnet.User.LoggedIn())
                {
                    Debug.Log("User logged in: Nickname " + Idnet.User.Current.Nickname);
                }
            });
        }
    }

}
