/*
 * Switches the visible UI panel. Force_Awake must run first to find TitlePanel; then LoadPanel
 * hides every child of that panel, finds the target panel by name, re-enables its children and
 * sends it Force_Start. With TITLE the only type, each load hides and then reshows the title
 * panel's own children.
 */
using UnityEngine;

public class PanelManager : MonoBehaviour
{
    public enum PANEL_TYPE {
        TITLE,
    }
    
    public TitlePanel titlePanel;

    public PANEL_TYPE currentPanelType = PANEL_TYPE.TITLE;

    public void Force_Awake() 
    {
        // GameObject.Find only returns active objects, so TitlePanel must be active when this
        // runs.
        titlePanel = GameObject.Find("TitlePanel").GetComponent<TitlePanel>();

        LoadFirstly();
    }

    void LoadFirstly() 
    {
        LoadPanel(PANEL_TYPE.TITLE);
    }

    public void LoadPanel(PANEL_TYPE panelType) 
    {
        currentPanelType = panelType;
        for(int i = 0; i < titlePanel.transform.childCount; i++){
            titlePanel.transform.GetChild(i).gameObject.SetActive(false);
        }

        // Fallback name for any panel type the switch below does not map.
        var panelName = "LoaderPanel";
        switch (panelType) {
            case PANEL_TYPE.TITLE:
                panelName = "TitlePanel";
                break;
        }

        GameObject iParentUiObj = GameObject.Find(panelName);
        for (int i = 0; i < iParentUiObj.transform.childCount; i++) {
            iParentUiObj.transform.GetChild(i).gameObject.SetActive(true);
        }
        
        // SendMessage calls Force_Start on every script of that object and logs an error if none
        // defines it.
        iParentUiObj.SendMessage("Force_Start");
    }
}
