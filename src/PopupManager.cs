/*
 * Keeps open popups in one static list shared across the app. Callers add and remove entries
 * themselves, and GetPopup returns the first listed popup that carries a given component.
 */
using System.Collections.Generic;
using UnityEngine;

public class PopupManager : MonoBehaviour {
    public static List<GameObject> activePopups = new List<GameObject>();

    public static void AddPopup(GameObject popup)
    {
        // No duplicate check, so adding a popup twice lists it twice.
        activePopups.Add(popup);
    }

    public static  void RemovePopup(GameObject popup)
    {
        // Remove drops only the first matching entry.
        if (activePopups.Contains(popup))
            activePopups.Remove(popup);
    }

    public static void ClearAllPopups()
    {
        activePopups.Clear();
    }

    public static int GetActivePopupCount()
    {
        return activePopups.Count;
    }

    public static T GetPopup<T>()
    {
        if (PopupManager.GetActivePopupCount() > 0)
        {
            foreach (GameObject popup in activePopups)
            {
                if (popup.GetComponent<T>() != null)
                {
                    return popup.GetComponent<T>();
                }
            }
        }

        // Null for reference types when no listed popup has a T component.
        return default(T);
    }
}
