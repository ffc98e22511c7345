/*
 * Posts an OAuth 2.0 authorization-code exchange form to Google's token endpoint and logs the raw
 * response text once the request completes.
 */
using UnityEngine;
using System.Collections;

public class AccessTokenTest : MonoBehaviour 
{
    void Start () 
    {
	}

	IEnumerator GetAccessToken_PaymentVerification ()
	{
        WWWForm form = new WWWForm();
        form.AddField("code", "YOUR_AUTHORIZATION_CODE");
        form.AddField("client_id", "YOUR_CLIENT_ID");
        form.AddField("client_secret", "YOUR_CLIENT_SECRET");
        // The out-of-band redirect URI tells the OAuth server that no redirect target exists and
        // the code was copied by hand.
        form.AddField("redirect_uri", "urn:ietf:wg:oauth:2.0:oob");
        form.AddField("grant_type", "authorization_code");

        WWW www = new WWW(
            "https://accounts.google.com/o/oauth2/token",
            form
        );
        yield return www;

        Debug.Log(www.text);
    }
}
