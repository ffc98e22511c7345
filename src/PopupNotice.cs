/*
 * Shows server notices and remembers which ones the player chose to hide for the rest of the day.
 * TodayReadedPopupNotice keeps notice ids stamped with the local date in a dictionary saved as
 * JSON to one file, and Load drops every entry not from today. PopupNotice fills its labels in the
 * current language and picks an image, web or text layout. On close it records the notice when the
 * today toggle is on, then advances a shared index in Global to open the next notice. After the
 * last notice it opens reward popups.
 */
using UnityEngine;
using JsonFx.Json;
using System.Collections.Generic;

public class TodayReadedPopupNotice : Singleton<TodayReadedPopupNotice>
{
    public class SaveData
    {
        /// <summary>
        /// Year, month and day are kept apart so Load can compare the calendar day and ignore the
        /// time.
        /// </summary>
        public uint id;
        public int yy;
        public int mm;
        public int dd;
    }

    const string SAVE_FILE = "TodayReaded";

    Dictionary<string, SaveData> m_dicData = new Dictionary<string, SaveData>();

    public Dictionary<string, SaveData> m_DicData { get { return m_dicData; } }

    public void Add(game.tbl_notice data)
    {
        System.DateTime dateNow = System.DateTime.Now;

        SaveData saveData = new SaveData();
        saveData.id = data.id;
        saveData.yy = dateNow.Year;
        saveData.mm = dateNow.Month;
        saveData.dd = dateNow.Day;
        // Keyed by the id as a string; Dictionary.Add throws ArgumentException when that key is
        // already present.
        m_dicData.Add(data.id.ToString(), saveData);
    }

    public void Load()
    {
        string filename = SAVE_FILE;

        string str = UtilFile.ReadStringFromFile(filename);

        // A missing or empty file leaves an empty dictionary, so every notice shows again.
        if (string.IsNullOrEmpty(str))
            m_dicData.Clear();
        else
            m_dicData = JsonReader.Deserialize<Dictionary<string, SaveData>>(str);

        // Keys are gathered first and removed afterwards, because a Dictionary cannot be changed
        // while it is being enumerated.
        List<string> delata = new List<string>();

        System.DateTime dateNow = System.DateTime.Now;

        foreach (KeyValuePair<string, SaveData> item in m_dicData)
        {
            SaveData saveData = item.Value;

            // Only an exact match of year, month and day survives, so a notice hidden at 23:59
            // shows again on a load after midnight.
            if (saveData.yy != dateNow.Year || saveData.mm != dateNow.Month || saveData.dd != dateNow.Day)
                delata.Add(item.Key);
        }

        for (int i = 0; i < delata.Count; i++)
        {
            m_dicData.Remove(delata[i]);
        }
    }

    public void Save()
    {
        string filename = SAVE_FILE;

        string str = JsonWriter.Serialize(m_dicData);

        // The whole dictionary is written, replacing the file's contents.
        UtilFile.WriteStringToFile(filename, str);
    }
}

public class PopupNotice : MonoBehaviour {

    // 오브젝트

    public GameObject m_image;

    public GameObject m_web;

    public GameObject m_text;

    public UILabel[] m_popupTitleLabel;
    public UILabel[] m_popupTextLabel;

    public LoadTextureFromURL m_textureLoadFromURL;

    public LoadTextureFromURL m_textureLoadFromURL_Mobile;

    public GameObject m_todayReaded;

    // 변수
    game.tbl_notice m_notice;

    bool m_isTodayReaded;

   
    public void SetNotice(game.tbl_notice notice)
    {
        m_notice = notice;

        // The language enum value is the index into the per-language title, text, image_url and
        // url arrays.
        int language = (int)Singleton<Option>.Instance.m_currentLanguage;

        for (int i = 0; i < m_popupTitleLabel.Length; i++)
        {
            m_popupTitleLabel[i].text = notice.title[language];
        }

        for (int i = 0; i < m_popupTextLabel.Length; i++)
        {
            m_popupTextLabel[i].text = notice.text[language];
        }

        // No image URL gives the text layout; an image URL without text gives the image layout;
        // both together give the web layout loaded through the mobile loader.
        if (string.IsNullOrEmpty(notice.image_url[language]))
        {
            m_image.SetActive(false);
            m_web.SetActive(false);
            m_text.SetActive(true);
        }
        else if (string.IsNullOrEmpty(notice.text[language]))
        {
            m_image.SetActive(true);
            m_web.SetActive(false);
            m_text.SetActive(false);
            m_textureLoadFromURL.LoadTexture(notice.image_url[language]);
        }
        else
        {
            m_image.SetActive(false);
            m_web.SetActive(true);
            m_text.SetActive(false);
            m_textureLoadFromURL_Mobile.LoadTexture(notice.image_url[language]);
        }

        for (int i = 0; i < m_popupTextLabel.Length; i++)
        {
            m_popupTextLabel[i].ResizeCollider();
        }

        // The today toggle is offered only for notices that have a link URL.
        if (string.IsNullOrEmpty(notice.url[language]))
        {
            m_todayReaded.SetActive(false);
        }
        else
        {
            m_todayReaded.SetActive(true);
        }

        // Reset for every notice, so a tick on one notice never carries over to the next.
        m_isTodayReaded = false;
    }

    public void OnClick_Close()
    {
        if (m_isTodayReaded)
        {
            Singleton<TodayReadedPopupNotice>.Instance.Add(m_notice);
            Singleton<TodayReadedPopupNotice>.Instance.Save();
        }

        DontDestroy<PopupManager>.Instance.ClosePopup();

        // m_contentOpeningState indexes NoticeList; with two notices, closing the first gives 1
        // and opens the second, and closing that gives 2, which leads to the reward branch. Both
        // reward checks there run on their own, so both prompts can open.
        Singleton<Global>.Instance.m_contentOpeningState++;

        if (Singleton<Global>.Instance.m_contentOpeningState < Singleton<Global>.Instance.NoticeList.Count)
            DontDestroy<PopupManager>.Instance.OpenNotice(Singleton<Global>.Instance.NoticeList[Singleton<Global>.Instance.m_contentOpeningState]);
        else
        {
            //reward_money
            if (Singleton<Global>.Instance.m_runShopPeriodData.runShopPeriod.Count > 0)
                DontDestroy<PopupManager>.Instance.OpenPopupDefault(226, 227, OpenGetRewardPack);

            // attendance
            if (Singleton<Global>.Instance.m_resAttendance.reward_package_list.Count > 0)
            {
                // Only the first attendance row supplies the script ids for the prompt.
                design.tbl_attendance tbl_attendance = Singleton<DesignTable>.Instance.LoadedObjects.attendance.Datas[0];

                DontDestroy<PopupManager>.Instance.OpenPopupDefault(tbl_attendance.npc_script, tbl_attendance.item_script, OpenGetRewardPack_Attendance);
            }
        }
    }

    /// <summary>
    /// Closes the prompt and then opens the reward pack list held in Global.
    /// </summary>
    void OpenGetRewardPack()
    {
        DontDestroy<PopupManager>.Instance.ClosePopup();
        DontDestroy<PopupManager>.Instance.OpenGetRewardPack(Singleton<Global>.Instance.m_runShopPeriodData.runShopPeriod);
    }

    void OpenGetRewardPack_Attendance()
    {
        DontDestroy<PopupManager>.Instance.ClosePopup();
        DontDestroy<PopupManager>.Instance.OpenGetRewardPack(Singleton<Global>.Instance.m_resAttendance.reward_package_list);
    }

    public void OnClick_URLLink()
    {
        int language = (int)Singleton<Option>.Instance.m_currentLanguage;

        if (!string.IsNullOrEmpty(m_notice.url[language]))
            Application.OpenURL(m_notice.url[language]);
    }

    public void OnClick_TodayReaded(GameObject btnObj)
    {
        // The toggle object's visibility is the checked state that decides whether the notice is
        // saved on close.
        btnObj.SetActive(!btnObj.activeSelf);

        m_isTodayReaded = btnObj.activeSelf;
    }
}
