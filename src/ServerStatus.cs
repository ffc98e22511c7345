/*
 * Gates game start on device and server checks. Start refuses a rooted device, a detected cheat
 * process, or a signing hash that differs from the one in the service text table. Each refusal
 * opens a popup whose button quits. Otherwise a coroutine downloads a Key=Value status text and
 * parses it into fields. ProcServerStatus then quits when the server is off, offers the market
 * link when an update is flagged, or stores the version and loads the "Patch" scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class ServerStatus : MonoBehaviour {
	
	
    /// <summary>
    /// Line keys in the status text must equal these member names exactly, for example
    /// "VersionCode=7".
    /// </summary>
    public enum eServerStatus
    {
        VersionCode = 0,
        VersionCode_Apple = 1,
        IsGoMarket = 2,
        IsOnServer = 3,
        MarketURL = 4,
        MarketScheme = 5,
        MarketScheme_Apple = 6
    };


    /// <summary>
    /// Parsed status values keep these defaults for any key missing from the response, so a missing
    /// IsOnServer line reads as off.
    /// </summary>
    private int m_serverVersionCode = 0;
    private bool m_isGoMarket = false;
    private bool m_isOnServer = false;
    private string m_serverMarketUrl = null;
    private string m_marveletUrl = null;
	

    void Start()
    {
        // Both hashes are trimmed, so stray whitespace or line endings on either side do not fail
        // the comparison.
        string deviceKeyHash = DontDestroy<NativePlugin>.Instance.GetSignatureSHA1().Trim();
        string validKeyHash = TableServiceText.Instance.GetData("Popup_50001").Text.Trim();

        if (DontDestroy<NativePlugin>.Instance.IsRootingDevice()) {
            PopupManager.Instance.OpenPopupDefault("Popup_00012", "Popup_00014", () =>
            {
                Application.Quit();
                return;
            }, "Popup_00005");
            return;
        }

        if (Util.CheckCheatProcess()) {
            PopupManager.Instance.OpenPopupDefault("Popup_00012", "Popup_00015", () =>
            {
                Application.Quit();
                return;
            }, "Popup_00005");
            return;
        }


        if (deviceKeyHash != validKeyHash) {
            PopupManager.Instance.OpenPopupDefault("Popup_00012", "Popup_00013", () =>
            {
                Application.Quit();
                return;
            }, "Popup_00005");
            return;
        }

        // The coroutine starts only after all three checks pass; each failure returns right after
        // opening its popup.
        StartCoroutine("Coroutin_LoadServerStatus");
    }



    IEnumerator Coroutin_LoadServerStatus()
    {
        Option.Instance.Load();
        TableServiceText.Instance.Load();

        yield return new WaitForEndOfFrame();


        Util.Log("SendPacket.Instance.serverStatusUrl:" + SendPacket.Instance.serverStatusUrl);
        WWW www = new WWW(SendPacket.Instance.serverStatusUrl);
        yield return www;

        // On a network error the player can quit or retry; retry closes the popup and restarts
        // this coroutine from the top, which reloads both tables.
        if (www.error != null) {
            PopupManager.Instance.OpenPopupDefault("Popup_00007", "Popup_00008",
            () =>
            {
                Application.Quit();
                return;
            },
            () =>
            {
                PopupManager.Instance.ClosePopup();
                StartCoroutine("Coroutin_LoadServerStatus");
            }, "Popup_00009", "Popup_00010");

            www.Dispose();
        }
        else if (www.isDone) {
            Util.Log(www.text);

            string[] status = (www.text).Split(new string[] { "\n", "\r\n", "\r" }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string s in status) {
                // A line without '=' is skipped; values are split at the
                // first '=' only.
                int pos = s.IndexOf('=');
                if (pos < 0) continue;
                String token = s.Substring(0, pos);
                String value = s.Substring(pos + 1);

                // int.Parse and bool.Parse throw on a malformed value, which ends the coroutine
                // before ProcServerStatus runs; bool.Parse accepts "True" or "false" in any letter
                // case.
                if (token.Equals(eServerStatus.VersionCode.ToString())) {
                    m_serverVersionCode = int.Parse(value);
                }
                else if (token.Equals(eServerStatus.VersionCode_Apple.ToString())) {
                }
                else if (token.Equals(eServerStatus.IsGoMarket.ToString())) {
                    m_isGoMarket = bool.Parse(value);
                }
                else if (token.Equals(eServerStatus.IsOnServer.ToString())) {
                    m_isOnServer = bool.Parse(value);
                }
                else if (token.Equals(eServerStatus.MarketURL.ToString())) {
                    m_serverMarketUrl = value; ;
                }
                else if (token.Equals(eServerStatus.MarketScheme.ToString())) {
                    m_marveletUrl = "market://" + value;

                    Global.Instance.m_marketScheme = m_marveletUrl;
                }
                else if (token.Equals(eServerStatus.MarketScheme_Apple.ToString())) {
                }

            }

            www.Dispose();

            ProcServerStatus();
        }
    }
    

    void ProcServerStatus()
    {
        if(m_isOnServer == false) {
            PopupManager.Instance.OpenPopupDefault("Service_00003", "Service_00004", () =>
            {
                Application.Quit();
                return;
            },
            "Popup_00005");
            return;
        }

        // An update prompt needs both a version code above 5 and IsGoMarket; its button opens
        // m_marveletUrl, and the Patch scene is not loaded.
        if (m_serverVersionCode > 5 && m_isGoMarket == true) {
            PopupManager.Instance.OpenPopupDefault("Service_00003", "Service_00005", () =>
            {
                Application.OpenURL(m_marveletUrl);
                return;
            }, "Popup_00005");
            return;
        }

        // Only this path stores the server version in Global and starts SendPacket before loading
        // the Patch scene.
        Global.Instance.m_serverVersionCode = m_serverVersionCode;
        SendPacket.Instance.SetStart();

        Application.LoadLevel("Patch");
        return;
    }


}
