/*
 * On Awake, authenticates the local user through Unity's Social API and logs whether sign-in
 * succeeded.
 */
using UnityEngine;
public class GameCenterInit : MonoBehaviour {

    void Awake()
    {
        Social.localUser.Authenticate(success => Debug.Log(success ? "Game Center: signed in" : "Game Center: not signed in"));
    }
}
