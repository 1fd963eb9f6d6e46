/*
 * Drives a level-select menu. On start it scales the level list to the screen width and hides lock
 * objects according to the saved maxLevel. Seventy-six public parameterless handlers, one per
 * level, each store their level number under the PlayerPrefs key thisLevel and then load the scene
 * at build index gameScene. The two halves share only PlayerPrefs: Start reads maxLevel and the
 * handlers write thisLevel. Every handler loads the same scene, so levels differ only in the
 * number saved before the load.
 */
using UnityEngine;

public class levelDesing : MonoBehaviour
{
    /// <summary>
    /// Root of the level list UI; Start reads its RectTransform, so it must be assigned before
    /// Start runs.
    /// </summary>
    public GameObject levelList;
    /// <summary>
    /// Lock objects in level order; Start deactivates a prefix of this array, index 0 up to
    /// maxLevel minus 2, so the array order must follow the level order. For example, maxLevel 5
    /// hides indices 0 to 3.
    /// </summary>
    public GameObject[] lockedList;
    /// <summary>
    /// Build index handed to Application.LoadLevel by every handler, so one scene serves all
    /// levels.
    /// </summary>
    public int gameScene;

    // Start is called before the first frame update
    void Start()
    {
        // The scale is screen width over a 1440-pixel reference: width 1080 gives 0.75, width 2880
        // gives 2. The f suffix keeps the division in floating point; integer division would give
        // 0 for any width under 1440. Both x and y use the width, so the list keeps its aspect
        // ratio, and z stays 1.
        levelList.GetComponent<RectTransform>().localScale = new Vector3(Screen.width / 1440f, Screen.width / 1440f, 1);
        // GetInt returns 0 when maxLevel was never saved, so the bound is -1 and nothing unlocks;
        // maxLevel 1 also unlocks nothing, leaving only level 1 open. The loop stops at the end of
        // lockedList, so a maxLevel past the last level opens them all.
        for (int i = 0; i < PlayerPrefs.GetInt("maxLevel") - 1 && i < lockedList.Length; i = i + 1) 
        {
            // Start only turns locks off, never on, so a lock that begins the scene inactive stays
            // hidden whatever maxLevel holds.
            lockedList[i].SetActive(false);
        }
    }

    /// <summary>
    /// Saves before loading, so thisLevel already holds 1 when the scene at gameScene starts;
    /// swapping the two calls would load with the previous value still stored.
    /// </summary>
    public void L1()
    {
        PlayerPrefs.SetInt("thisLevel", 1);
        Application.LoadLevel(gameScene);
    }
    /// <summary>
    /// Every handler has this same shape and differs only in the constant, which matches the number
    /// in the method's name.
    /// </summary>
    public void L2()
    {
        PlayerPrefs.SetInt("thisLevel", 2);
        Application.LoadLevel(gameScene);
    }
    public void L3()
    {
        PlayerPrefs.SetInt("thisLevel", 3);
        Application.LoadLevel(gameScene);
    }
    public void L4()
    {
        PlayerPrefs.SetInt("thisLevel", 4);
        Application.LoadLevel(gameScene);
    }
    public void L5()
    {
        PlayerPrefs.SetInt("thisLevel", 5);
        Application.LoadLevel(gameScene);
    }
    public void L6()
    {
        PlayerPrefs.SetInt("thisLevel", 6);
        Application.LoadLevel(gameScene);
    }
    public void L7()
    {
        PlayerPrefs.SetInt("thisLevel", 7);
        Application.LoadLevel(gameScene);
    }
    public void L8()
    {
        PlayerPrefs.SetInt("thisLevel", 8);
        Application.LoadLevel(gameScene);
    }
    public void L9()
    {
        PlayerPrefs.SetInt("thisLevel", 9);
        Application.LoadLevel(gameScene);
    }
    public void L10()
    {
        PlayerPrefs.SetInt("thisLevel", 10);
        Application.LoadLevel(gameScene);
    }
    /// <summary>
    /// Each handler overwrites thisLevel, so only the most recently chosen level is kept.
    /// </summary>
    public void L11()
    {
        PlayerPrefs.SetInt("thisLevel", 11);
        Application.LoadLevel(gameScene);
    }
    public void L12()
    {
        PlayerPrefs.SetInt("thisLevel", 12);
        Application.LoadLevel(gameScene);
    }
    public void L13()
    {
        PlayerPrefs.SetInt("thisLevel", 13);
        Application.LoadLevel(gameScene);
    }
    public void L14()
    {
        PlayerPrefs.SetInt("thisLevel", 14);
        Application.LoadLevel(gameScene);
    }
    public void L15()
    {
        PlayerPrefs.SetInt("thisLevel", 15);
        Application.LoadLevel(gameScene);
    }
    public void L16()
    {
        PlayerPrefs.SetInt("thisLevel", 16);
        Application.LoadLevel(gameScene);
    }
    public void L17()
    {
        PlayerPrefs.SetInt("thisLevel", 17);
        Application.LoadLevel(gameScene);
    }
    public void L18()
    {
        PlayerPrefs.SetInt("thisLevel", 18);
        Application.LoadLevel(gameScene);
    }
    public void L19()
    {
        PlayerPrefs.SetInt("thisLevel", 19);
        Application.LoadLevel(gameScene);
    }
    public void L20()
    {
        PlayerPrefs.SetInt("thisLevel", 20);
        Application.LoadLevel(gameScene);
    }
    /// <summary>
    /// None of the handlers reads maxLevel, so this one saves 21 and loads the scene whatever
    /// progress is stored.
    /// </summary>
    public void L21()
    {
        PlayerPrefs.SetInt("thisLevel", 21);
        Application.LoadLevel(gameScene);
    }
    public void L22()
    {
        PlayerPrefs.SetInt("thisLevel", 22);
        Application.LoadLevel(gameScene);
    }
    public void L23()
    {
        PlayerPrefs.SetInt("thisLevel", 23);
        Application.LoadLevel(gameScene);
    }
    public void L24()
    {
        PlayerPrefs.SetInt("thisLevel", 24);
        Application.LoadLevel(gameScene);
    }
    public void L25()
    {
        PlayerPrefs.SetInt("thisLevel", 25);
        Application.LoadLevel(gameScene);
    }
    public void L26()
    {
        PlayerPrefs.SetInt("thisLevel", 26);
        Application.LoadLevel(gameScene);
    }
    public void L27()
    {
        PlayerPrefs.SetInt("thisLevel", 27);
        Application.LoadLevel(gameScene);
    }
    public void L28()
    {
        PlayerPrefs.SetInt("thisLevel", 28);
        Application.LoadLevel(gameScene);
    }
    public void L29()
    {
        PlayerPrefs.SetInt("thisLevel", 29);
        Application.LoadLevel(gameScene);
    }
    public void L30()
    {
        PlayerPrefs.SetInt("thisLevel", 30);
        Application.LoadLevel(gameScene);
    }
    public void L31()
    {
        PlayerPrefs.SetInt("thisLevel", 31);
        Application.LoadLevel(gameScene);
    }
    public void L32()
    {
        PlayerPrefs.SetInt("thisLevel", 32);
        Application.LoadLevel(gameScene);
    }
    public void L33()
    {
        PlayerPrefs.SetInt("thisLevel", 33);
        Application.LoadLevel(gameScene);
    }
    public void L34()
    {
        PlayerPrefs.SetInt("thisLevel", 34);
        Application.LoadLevel(gameScene);
    }
    public void L35()
    {
        PlayerPrefs.SetInt("thisLevel", 35);
        Application.LoadLevel(gameScene);
    }
    public void L36()
    {
        PlayerPrefs.SetInt("thisLevel", 36);
        Application.LoadLevel(gameScene);
    }
    public void L37()
    {
        PlayerPrefs.SetInt("thisLevel", 37);
        Application.LoadLevel(gameScene);
    }
    public void L38()
    {
        PlayerPrefs.SetInt("thisLevel", 38);
        Application.LoadLevel(gameScene);
    }
    public void L39()
    {
        PlayerPrefs.SetInt("thisLevel", 39);
        Application.LoadLevel(gameScene);
    }
    public void L40()
    {
        PlayerPrefs.SetInt("thisLevel", 40);
        Application.LoadLevel(gameScene);
    }
    /// <summary>
    /// The level number is the only thing a handler passes on; the scene to load is the same
    /// gameScene field for all of them.
    /// </summary>
    public void L41()
    {
        PlayerPrefs.SetInt("thisLevel", 41);
        Application.LoadLevel(gameScene);
    }
    public void L42()
    {
        PlayerPrefs.SetInt("thisLevel", 42);
        Application.LoadLevel(gameScene);
    }
    public void L43()
    {
        PlayerPrefs.SetInt("thisLevel", 43);
        Application.LoadLevel(gameScene);
    }
    public void L44()
    {
        PlayerPrefs.SetInt("thisLevel", 44);
        Application.LoadLevel(gameScene);
    }
    public void L45()
    {
        PlayerPrefs.SetInt("thisLevel", 45);
        Application.LoadLevel(gameScene);
    }
    public void L46()
    {
        PlayerPrefs.SetInt("thisLevel", 46);
        Application.LoadLevel(gameScene);
    }
    public void L47()
    {
        PlayerPrefs.SetInt("thisLevel", 47);
        Application.LoadLevel(gameScene);
    }
    public void L48()
    {
        PlayerPrefs.SetInt("thisLevel", 48);
        Application.LoadLevel(gameScene);
    }
    public void L49()
    {
        PlayerPrefs.SetInt("thisLevel", 49);
        Application.LoadLevel(gameScene);
    }
    public void L50()
    {
        PlayerPrefs.SetInt("thisLevel", 50);
        Application.LoadLevel(gameScene);
    }
    public void L51()
    {
        PlayerPrefs.SetInt("thisLevel", 51);
        Application.LoadLevel(gameScene);
    }
    public void L52()
    {
        PlayerPrefs.SetInt("thisLevel", 52);
        Application.LoadLevel(gameScene);
    }
    public void L53()
    {
        PlayerPrefs.SetInt("thisLevel", 53);
        Application.LoadLevel(gameScene);
    }
    public void L54()
    {
        PlayerPrefs.SetInt("thisLevel", 54);
        Application.LoadLevel(gameScene);
    }
    public void L55()
    {
        PlayerPrefs.SetInt("thisLevel", 55);
        Application.LoadLevel(gameScene);
    }
    public void L56()
    {
        PlayerPrefs.SetInt("thisLevel", 56);
        Application.LoadLevel(gameScene);
    }
    public void L57()
    {
        PlayerPrefs.SetInt("thisLevel", 57);
        Application.LoadLevel(gameScene);
    }
    public void L58()
    {
        PlayerPrefs.SetInt("thisLevel", 58);
        Application.LoadLevel(gameScene);
    }
    public void L59()
    {
        PlayerPrefs.SetInt("thisLevel", 59);
        Application.LoadLevel(gameScene);
    }
    public void L60()
    {
        PlayerPrefs.SetInt("thisLevel", 60);
        Application.LoadLevel(gameScene);
    }
    public void L61()
    {
        PlayerPrefs.SetInt("thisLevel", 61);
        Application.LoadLevel(gameScene);
    }
    public void L62()
    {
        PlayerPrefs.SetInt("thisLevel", 62);
        Application.LoadLevel(gameScene);
    }
    /// <summary>
    /// Because they are public, take no parameters and return void, these handlers can be chosen as
    /// Unity UI event targets in the inspector.
    /// </summary>
    public void L63()
    {
        PlayerPrefs.SetInt("thisLevel", 63);
        Application.LoadLevel(gameScene);
    }
    public void L64()
    {
        PlayerPrefs.SetInt("thisLevel", 64);
        Application.LoadLevel(gameScene);
    }
    public void L65()
    {
        PlayerPrefs.SetInt("thisLevel", 65);
        Application.LoadLevel(gameScene);
    }
    public void L66()
    {
        PlayerPrefs.SetInt("thisLevel", 66);
        Application.LoadLevel(gameScene);
    }
    public void L67()
    {
        PlayerPrefs.SetInt("thisLevel", 67);
        Application.LoadLevel(gameScene);
    }
    public void L68()
    {
        PlayerPrefs.SetInt("thisLevel", 68);
        Application.LoadLevel(gameScene);
    }
    public void L69()
    {
        PlayerPrefs.SetInt("thisLevel", 69);
        Application.LoadLevel(gameScene);
    }
    public void L70()
    {
        PlayerPrefs.SetInt("thisLevel", 70);
        Application.LoadLevel(gameScene);
    }
    public void L71()
    {
        PlayerPrefs.SetInt("thisLevel", 71);
        // A level beyond 76 would need another handler of the same shape and another entry in
        // lockedList, since the loop in Start also stops at the end of that array.
        Application.LoadLevel(gameScene);
    }
    public void L72()
    {
        PlayerPrefs.SetInt("thisLevel", 72);
        Application.LoadLevel(gameScene);
    }
    public void L73()
    {
        PlayerPrefs.SetInt("thisLevel", 73);
        Application.LoadLevel(gameScene);
    }
    public void L74()
    {
        PlayerPrefs.SetInt("thisLevel", 74);
        Application.LoadLevel(gameScene);
    }
    public void L75()
    {
        PlayerPrefs.SetInt("thisLevel", 75);
        Application.LoadLevel(gameScene);
    }
    /// <summary>
    /// The last handler; the numbers run from 1 to 76 with none skipped or repeated.
    /// </summary>
    public void L76()
    {
        PlayerPrefs.SetInt("thisLevel", 76);
        Application.LoadLevel(gameScene);
    }

}
