/*
 * Offers a static call that erases every saved player preference.
 */
using UnityEngine;

public class GameSeter : MonoBehaviour {
    public GameSeter()
    {

    }
    public static void SetearTodo()
    {
        PlayerPrefs.DeleteAll();
    }
}
