/*
 * Runs a round of play from the root game object. It reads the current level's spawn interval,
 * wolf count and sheep speed from LevelBehaviour and passes them to the sheep spawner. It counts
 * lives and shaved sheep and keeps the HUD text and life icons in step. It also switches menus on
 * game over or game completion. Restart rebuilds the round: it resets counters and icons, swaps in
 * a fresh hand, destroys spawned sheep and resumes time. Scene objects are looked up by path on
 * each call, so those paths must exist.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameBehaviour : MonoBehaviour
{

    public enum GameState
    {
        PAUSE = 0,
        RUNNING = 1
    }

    public GameObject PlayAgainButton;
    public GameState State;

    public int Lives;
    public int ShavedSheep = 0;

    /// <summary>
    /// Seconds left before the interstitial ad check. Any value at or below zero means no
    /// countdown; OnGameOver sets it to 2.
    /// </summary>
    public float adTimeout = -1;

    void Start()
    {
        Time.timeScale = 1;
        Screen.orientation = ScreenOrientation.LandscapeLeft;

        LevelBehaviour level = GameObject.Find("/Game/Level").GetComponent<LevelBehaviour>();

        float spawnInterval = level.GetSheepSpawnInterval();
        int wolvesCount = level.GetWolvesCount();
        float sheepSpeed = level.GetSheepSpeed();

        GameObject.Find("/Game/SheepSpawner").GetComponent<SheepSpawnerBehaviour>().SetLevelProperties(spawnInterval, wolvesCount, sheepSpeed);
    }

    void Update()
    {
        // Two seconds after game over, a full-screen ad shows if the interval since the last allows.
        if (adTimeout > 0)
        {
            // Time.deltaTime is scaled, and OnGameOver leaves the time scale at 1, so the
            // countdown keeps running. Once it reaches zero the outer check fails, so each game
            // over tries the ad only once.
            adTimeout -= Time.deltaTime;
            if (adTimeout <= 0 && AdMiddleman.Instance.AdIntervalIsOk())
            {
                AdMiddleman.Instance.ShowAdInterstatial();
            }
        }
    }

    void OnTriggerExit2D(Collider2D other)
    {
        // Any object leaving this object's trigger collider is destroyed.
        Destroy(other.gameObject);
    }

    public void RemoveLife()
    {
        // Icons are named Life1 to Life3, so with Lives at 3 the third icon goes first. At 0 or
        // below no icon matches, and only the counter drops.
        GameObject lifeIcon = GameObject.Find("/Menu/Game/Lives/Life" + Lives);

        if (lifeIcon != null)
        {
            lifeIcon.GetComponent<LifeBehaviour>().RemoveLife();
        }

        Lives--;
    }

    public void AddShavedSheep()
    {
        ShavedSheep++;

        LevelBehaviour level = GameObject.Find("/Game/Level").GetComponent<LevelBehaviour>();
        int shavedSheepGoal = level.GetShavedSheepGoal();

        // For example, 4 shaved with a goal of 10 shows "4/10".
        GameObject.Find("/Menu/Game/Points/Text").GetComponent<Text>().text = ShavedSheep + "/" + shavedSheepGoal;
    }

    public void RemoveAllShavedSheep()
    {
        ShavedSheep = 0;
        LevelBehaviour level = GameObject.Find("/Game/Level").GetComponent<LevelBehaviour>();

        GameObject.Find("/Menu/Game/Points/Text").GetComponent<Text>().text = ShavedSheep + "/" + level.GetShavedSheepGoal();
    }

    public void OnGameOver()
    {
        adTimeout = 2;
        State = GameState.PAUSE;

        // transform.Find is used because GameObject.Find does not return inactive objects, and
        // these menus start hidden.
        GameObject.Find("/Menu").transform.Find("GameOver").gameObject.SetActive(true);
        GameObject.Find("/Menu").transform.Find("Censored").gameObject.SetActive(false);
    }

    void OnGameFinished()
    {
        State = GameState.PAUSE;
        Time.timeScale = 0;

        GameObject.Find("/Menu").transform.Find("GameFinished").gameObject.SetActive(true);
        GameObject.Find("/Menu").transform.Find("Censored").gameObject.SetActive(false);
    }

    public void OnLevelFinished()
    {
        LevelBehaviour level = GameObject.Find("/Game/Level").GetComponent<LevelBehaviour>();
        level.NextLevel();

        // NextLevel has already run, so Current is the new level. Finishing level 10 makes it 11
        // and ends the game.
        if (level.Current <= 10)
        {
            Restart();
            GameObject.Find("/Menu").transform.Find("Level").GetComponent<LevelMenuBehaviour>().Show();
        }
        else
        {
            OnGameFinished();
        }
    }

    public void Restart()
    {
        Lives = 3;
        ShavedSheep = 0;

        LevelBehaviour level = GameObject.Find("/Game/Level").GetComponent<LevelBehaviour>();

        float spawnInterval = level.GetSheepSpawnInterval();
        int wolvesCount = level.GetWolvesCount();
        float sheepSpeed = level.GetSheepSpeed();

        GameObject.Find("/Game/SheepSpawner").GetComponent<SheepSpawnerBehaviour>().SetLevelProperties(spawnInterval, wolvesCount, sheepSpeed);
        GameObject.Find("/Menu/Game/Points/Text").GetComponent<Text>().text = "0/" + level.GetShavedSheepGoal();

        GameObject.Find("/Menu/Game/Lives/Life1").GetComponent<LifeBehaviour>().Restart();
        GameObject.Find("/Menu/Game/Lives/Life2").GetComponent<LifeBehaviour>().Restart();
        GameObject.Find("/Menu/Game/Lives/Life3").GetComponent<LifeBehaviour>().Restart();

        GameObject.Destroy(GameObject.Find("/Game/Hand"));

        // Replaces the destroyed hand with a fresh prefab copy, renamed to drop the "(Clone)"
        // suffix and parented under this object.
        GameObject hand = Instantiate(Resources.Load("Game/Hand/Hand") as GameObject);
        hand.name = "Hand";
        hand.transform.SetParent(transform);

        // Remove all sheep
        GameObject sheepSpawner = transform.Find("SheepSpawner").gameObject;
        // Sheep under the Shaved container go first, then every other spawner child. The container
        // itself is kept.
        foreach (Transform child in sheepSpawner.transform.Find("Shaved"))
        {
            GameObject.Destroy(child.gameObject);
        }
        foreach (Transform child in sheepSpawner.transform) {
            if (child.name != "Shaved")
            {
                GameObject.Destroy(child.gameObject);
            }
        }

        GameObject.Find("/Menu").transform.Find("GameOver").gameObject.SetActive(false);
        GameObject.Find("/Menu").transform.Find("GameFinished").gameObject.SetActive(false);

        GameObject.Find("/Game/Hand/Palm").GetComponent<PalmBehaviour>().Restart();
        GameObject.Find("/Game/SheepSpawner").GetComponent<SheepSpawnerBehaviour>().Restart();
        GameObject.Find("/Game/Fence/WoolParticles").GetComponent<WoolParticlesBehaviour>().Restart();

        State = GameState.RUNNING;
        // Undoes the zero time scale set by OnGameFinished.
        Time.timeScale = 1;
    }
}
