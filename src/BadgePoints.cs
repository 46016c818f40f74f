/*
 * Awards seven badges from a shared points counter and shows each award as a notification image.
 * Every frame, Update reads each badge's PlayerPrefs flag and grants at most one unearned badge
 * whose threshold badgePoints has reached. It then drives the GUITexture on the object tagged
 * Notification. badgePoints is public so other code can add to it, and it starts at 1.
 */
using System;
using UnityEngine;

[Serializable]
public class BadgePoints : MonoBehaviour
{
    [HideInInspector]
    public int badgePoints;
    /// <summary>
    /// badgeNumber indexes this array from 0 to 6, so it needs seven images ordered Starlet through
    /// KingOfTheRoad.
    /// </summary>
    public Texture2D[] notifications;
    bool showNotification;
    float counter;
    int badgeNumber;
    int starletNum;
    int smartaNum;
    int hotShotNum;
    int APlusNum;
    int skillsOnWheelsNum;
    int mrFantasticNum;
    int kingOfTheRoadNum;

    public virtual void Update()
    {
        // Get earned badges
        starletNum = PlayerPrefs.GetInt("Starlet");
        smartaNum = PlayerPrefs.GetInt("Smarta");
        hotShotNum = PlayerPrefs.GetInt("Hotshot");
        APlusNum = PlayerPrefs.GetInt("A_plus");
        skillsOnWheelsNum = PlayerPrefs.GetInt("SkillsOnWheels");
        mrFantasticNum = PlayerPrefs.GetInt("MrFantastic");
        kingOfTheRoadNum = PlayerPrefs.GetInt("KingOfTheRoad");

        // Thresholds are tested lowest first in an else-if chain, so only one badge can be granted
        // per frame. PlayerPrefs.GetInt returns 0 for an absent key, so a fresh profile has no
        // badges. Example: badgePoints 30 on a fresh profile grants only Starlet; the display code
        // then zeroes badgePoints, so Smarta needs 25 points gathered after the notification ends.
        if (Mathf.Approximately(starletNum, 0) && badgePoints >= 15)
        {
            PlayerPrefs.SetInt("Starlet", 1);
            showNotification = true;
            badgeNumber = 0;
        }
        else if (Mathf.Approximately(smartaNum, 0) && badgePoints >= 25)
        {
            PlayerPrefs.SetInt("Smarta", 1);
            showNotification = true;
            badgeNumber = 1;
        }
        else if (Mathf.Approximately(hotShotNum, 0) && badgePoints >= 50)
        {
            PlayerPrefs.SetInt("Hotshot", 1);
            showNotification = true;
            badgeNumber = 2;
        }
        else if (Mathf.Approximately(APlusNum, 0) && badgePoints >= 75)
        {
            PlayerPrefs.SetInt("A_plus", 1);
            showNotification = true;
            badgeNumber = 3;
        }
        else if (Mathf.Approximately(skillsOnWheelsNum, 0) && badgePoints >= 100)
        {
            PlayerPrefs.SetInt("SkillsOnWheels", 1);
            showNotification = true;
            badgeNumber = 4;
        }
        else if (Mathf.Approximately(mrFantasticNum, 0) && badgePoints >= 150)
        {
            PlayerPrefs.SetInt("MrFantastic", 1);
            showNotification = true;
            badgeNumber = 5;
        }
        else if (Mathf.Approximately(kingOfTheRoadNum, 0) && badgePoints >= 325)
        {
            PlayerPrefs.SetInt("KingOfTheRoad", 1);
            showNotification = true;
            badgeNumber = 6;
        }
        // Show achieved badges
        if (showNotification)
        {
            // The counter grows by 1.2 × deltaTime, so the image stays up for about 5 / 1.2 ≈ 4.2
            // seconds. Throughout, badgePoints is held at 0, which discards any points added in
            // the meantime.
            if (!(counter >= 5f))
            {
                badgePoints = 0;
                ((GUITexture)GameObject.FindWithTag("Notification").GetComponent(typeof(GUITexture))).enabled = true;
                ((GUITexture)GameObject.FindWithTag("Notification").GetComponent(typeof(GUITexture))).texture = notifications[badgeNumber];
                counter += Time.deltaTime * 1.2f;
            }
            else
            {
                showNotification = false;
            }
        }
        else
        {
            // The frame after a notification ends lands here, resetting the timer and hiding the
            // image. This branch also runs every frame when nothing is shown, so a
            // Notification-tagged object must always exist.
            counter = 0;
            ((GUITexture)GameObject.FindWithTag("Notification").GetComponent(typeof(GUITexture))).enabled = false;
        }
    }

    public BadgePoints()
    {
        badgePoints = 1;
    }

    public virtual void Main()
    {
    }
}
