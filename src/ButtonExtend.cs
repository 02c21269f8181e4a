/*
 * Button with one-call helpers for runtime click listeners; clearing leaves listeners set in the
 * Inspector in place.
 */
using UnityEngine.Events;
using UnityEngine.UI;

public class ButtonExtend : Button
{
    public void onClick_AddListener(UnityAction call)
    {
        onClick.AddListener(call);
    }

    public void onClick_RemoveAllListener()
    {
        onClick.RemoveAllListeners();
    }
}
