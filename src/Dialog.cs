using UnityEngine;

public class Dialog : MonoBehaviour {

    public string title;

    /// <summary>
    /// Opens a dialog object that shows only a title.
    /// </summary>
    public static void ShowTitleDialog(string title) {
        Dialog dialog = new GameObject("Dialog").AddComponent<Dialog>();
        dialog.title = title;
        Debug.Log("Dialog:" + title);
    }
}
