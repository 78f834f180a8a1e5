/*
 * Each Awake overwrites the static instance, and Dia_Failed shows that object's Failed_Dialog.
 */
using UnityEngine;

public class GameDialogs : MonoBehaviour
{
    public static GameDialogs instance;
    public GameObject Failed_Dialog;

    void Awake()
    {
        instance = this;
    }

    public void Dia_Failed()
    {
        Failed_Dialog.SetActive(true);
    }
}
