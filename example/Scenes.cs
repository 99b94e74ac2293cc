/*
 * The four scenes, built in code as the editor's scene files would hold them: the objects the
 * scripts find, the components they get and the fields wired as the inspector would. Art is
 * blank; audio clips are silent with a length.
 */
using UnityEngine;

public static partial class Scenes
{
    public static void Register()
    {
        Engine.Scenes["Splash"] = Splash;
        Engine.Scenes["Loading"] = Loading;
        Engine.Scenes["ScenaMain"] = ScenaMain;
        Engine.Scenes["ScenaPlay"] = ScenaPlay;
    }

    static GameObject Obj(string name, GameObject parent = null, float x = 0f, float y = 0f, float z = 0f)
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent.transform);
        go.transform.localPosition = new Vector3(x, y, z);
        return go;
    }

    // A tappable object; a button ("btn" or "elem" in its name) has the two press animations.
    static GameObject Button(string name, GameObject parent, float x, float y, float z = -1f, float w = 1f, float h = 1f)
    {
        GameObject go = Obj(name, parent, x, y, z);
        go.AddComponent<BoxCollider>().size = new Vector3(w, h, 1f);
        if (name.Contains("btn") || name.Contains("elem"))
        {
            Animation a = go.AddComponent<Animation>();
            a.AddClip("DugmeAnim");
            a.AddClip("Dugme");
        }
        return go;
    }

    // An Animator whose controller maps each trigger to a state: trigger, state, trigger, state...
    static Animator Animated(GameObject go, params string[] map)
    {
        Animator a = go.AddComponent<Animator>();
        for (int i = 0; i < map.Length; i += 2) a.controller[map[i]] = map[i + 1];
        return a;
    }

    // A dialog in front of the scene's buttons, inactive: its Zatamni covers the screen and blocks
    // taps on what lies under it; its own buttons lie in front.
    static GameObject Dialog(string name, params string[] buttons)
    {
        GameObject dialog = Obj(name, null, 0f, 0f, -6f);
        Button("Zatamni", dialog, 0f, 0f, 0f, 16f, 28f);
        for (int i = 0; i < buttons.Length; i++) Button(buttons[i], dialog, 0f, 3f - 2f * i);
        dialog.SetActive(false);
        return dialog;
    }

    static AudioSource Audio(GameObject go, string clip, float length)
    {
        AudioSource a = go.AddComponent<AudioSource>();
        a.playOnAwake = false;
        a.clip = clip == null ? null : new AudioClip(clip, length);
        return a;
    }

    static TextMesh Label(string name, GameObject parent, float x, float y)
    {
        return Obj(name, parent, x, y).AddComponent<TextMesh>();
    }

    static void MainCamera(float size)
    {
        Camera camera = Obj("Main Camera", null, 0f, 0f, -10f).AddComponent<Camera>();
        camera.orthographicSize = size;
    }

    static void Splash()
    {
        MainCamera(10f);
        GameObject splash = Obj("Splash");
        Obj("image", splash).AddComponent<SpriteRenderer>();
        splash.AddComponent<Splash>();
        Obj("Chartboost").AddComponent<AD_tools2>();
    }

    static void Loading()
    {
        MainCamera(10f);
        Obj("LOADING", Obj("Background")).AddComponent<SpriteRenderer>();
        TextMesh text = Label("LoadingText", null, 0f, -6f);
        GameObject loading = Obj("Loading");
        loading.AddComponent<LoadingScript>().textLoading = text.gameObject;
        loading.AddComponent<LoadingPhoto>().textLoading = text.gameObject;
    }
}
