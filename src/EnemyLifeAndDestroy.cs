using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Tracks an enemy's health and its colour tier, and turns taps and bomb particle hits into damage
/// and score kept in PlayerPrefs.
/// </summary>
public class EnemyLifeAndDestroy : MonoBehaviour {

    // lifePoints - liczba s³u¿¹ca oznaczeniu iloœci ¿ycia przeciwnika
    // tabLevel - numer poziomu podzielony przez liczbê - menad¿er mo¿liwoœci przeciwników w grze
    // time - oznacza okres czasowy, czym d³u¿ej gracz gra tym trudnoœæ gry wzrasta
    // ps - systemy czasteczek, animacje odnosz¹ce siê do przeciwnika gracza
    // audioSourceManager - GameObject którego komponent reprezentuje Audio
    // lifeText - wyœwitlanie ¿ycia przeciwnika w tek scie
    // SR - przechowuje Sprite reprezentuj¹cy kolor animacji przeciwnika
    // colorGreen - kolor reprezentuj¹cy ¿ycie przeciwnika
    // Green Yellow - kolor reprezentuj¹cy ¿ycie przeciwnika
    // Yellow - kolor reprezentuj¹cy ¿ycie przeciwnika
    // Orange - kolor reprezentuj¹cy ¿ycie przeciwnika
    // Orange Dark - kolor reprezentuj¹cy ¿ycie przeciwnika


    public int lifePoints;
    int tabLevel, time;
    ParticleSystem ps, ps1;
    public AudioClip plop;
    public GameObject audioSourceManager;
    public ParticleSystem particleSystemBomb, particleSystemBombExplode;
    Text lifeText;
    SpriteRenderer SR;
    Color colorGreen = new Color(75f/255f, 178f/255f, 97f/255f, 255f/255f), colorGreenYellow = new Color(146f/255f, 191f/255f, 63f/255f, 255f/255f);
    Color colorYellow = new Color(219f/255f, 197f/255f, 57f/255f, 255f/255f), colorOrange = new Color(216f/255f, 141f/255f, 58f/255f, 255f/255f), colorOrangeDark = new Color(214f/255f, 107f/255f, 59f/255f, 255f/255f);

    // Use this for initialization
    void Start() {
        // wywo³anie przechwyconych warotœci ostatnio u¿ytych w grze
        time = PlayerPrefs.GetInt("TIME", 2); // ostani czas w grze
        tabLevel = PlayerPrefs.GetInt("TAB", 1); // ostatni poziom - u¿ycie [Edit/Poprawa] Loading i Saving
        // Integer division makes time / 3 drop the remainder, and the int overload of Range
        // excludes its upper bound. With time 30 this picks from 1 to 9.
        float LPFirst = Random.RandomRange(1, time / 3);
        // With TAB 2 and time 30 the bounds are 1 + 2*3 = 7 and 2*2*3 = 12, so this picks 7 to 11.
        // Added to the value above, health lands between 8 and 20.
        float LPSecond =  Random.Range(1 + tabLevel * (time / 10), tabLevel * 2 * (time/8)); 

        lifePoints = Mathf.RoundToInt(LPFirst + LPSecond);

        SR = GetComponent<SpriteRenderer>();
        // The child order is fixed: child 0's first child holds the Text, child 2 the tap burst
        // and child 3 the bomb burst. Reordering the prefab breaks these lookups.
        GameObject lifeObject = gameObject.transform.GetChild(0).GetChild(0).gameObject;
        lifeText = lifeObject.GetComponent<Text>();
        GameObject explode = gameObject.transform.GetChild(2).gameObject;
        GameObject bombExplode = gameObject.transform.GetChild(3).gameObject;
        ps = explode.GetComponent<ParticleSystem>();
        ps1 = bombExplode.GetComponent<ParticleSystem>(); // wywo³anie animacji bomby oraz cz¹steczek z detonacji bomby

        Debug.Log(lifePoints);
    }

    // Update is called once per frame
    void Update() {
        // Refreshed every frame, so health changes from taps and bombs show without extra calls.
        lifeText.text = lifePoints.ToString(); 

        // Colour tiers scale with TAB. With TAB 2: above 16 is dark orange, above 12 orange, above
        // 8 yellow, above 4 green-yellow, and anything else green.
        if (lifePoints > tabLevel * 8) { //  nadanie koloru w zaleznoœci od iloœci punktów ¿ycia przeciwnika
            SR.color = colorOrangeDark;
            ps.startColor = colorOrangeDark; // nadanie animácji odpowiedniego koloru
            ps1.startColor = colorOrangeDark;
        } else if (lifePoints > tabLevel * 6) {
            SR.color = colorOrange;
            ps.startColor = colorOrange;
            ps1.startColor = colorOrange;
        } else if (lifePoints > tabLevel * 4) {
            SR.color = colorYellow;
            ps.startColor = colorYellow;
            ps1.startColor = colorYellow;
        } else if (lifePoints > tabLevel * 2) {
            SR.color = colorGreenYellow;
            ps.startColor = colorGreenYellow;
            ps1.startColor = colorGreenYellow;
        } else {
            SR.color = colorGreen;
            ps.startColor = colorGreen;
            ps1.startColor = colorGreen;
        }

        // Catches health that reached zero outside the tap and bomb handlers.
        if (lifePoints <= 0) { //  przy lifePoints mniejszym badz równym 0 zniszczenie przeciwnika
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// Counts every destruction of this object, whatever caused it.
    /// </summary>
    void OnDestroy() {
        // wywolanie zapisu zniszczonych przeciwnikow zwiekszajac licznik
        PlayerPrefs.SetInt("TOTALDESTROY", PlayerPrefs.GetInt("TOTALDESTROY", 0) + 1);
    }

    public void OnMouseDown() { // metoda odpowiadajaca za usuwanie punktow ¿ycia przy klikniecie przeciwnika

        // A "true" CANVASON means paused, so the tap does nothing apart from the death check
        // below.
        bool pause = PlayerPrefs.GetString("CANVASON", "false").Equals("true");
        if (!pause) {
            ps.Emit(10);
            // zwiækszenie wartoœci ca³kowitej iloœci klikniêæ
            PlayerPrefs.SetInt("TOTALCLICK", PlayerPrefs.GetInt("TOTALCLICK", 0) + 1);

            if (PlayerPrefs.GetString("SOUND", "true").Equals("true")) { // wywo³anie dŸwiêku
                AudioSource audio = GameObject.Find("AudioSourceManager").GetComponent<AudioSource>();
                audio.PlayOneShot(plop, 1f);
            }

            // przy mniejszej iloœci lifePoints ni¿ poziom odj¹æ lifePoints i zapisaæ zmiany dodawa ca³kowit¹ iloœc punktów
            // w PlayerPrefs.GetInt("SCORE", x) zapisuje wartoœc aktualnie zdobytych punktów
            // w PlayerPrefs.SetInt("TOTALPOINTS", x) zapisuje czatkowa wartoœæ ca³kowitych punktów zebranych w trakcie gry
            // zale¿nie od wartoœci lifePoints efekt dzia³ania jest inny: 
            // - pierwszy < - raczej lifePoints jest wiêksze od iloœci z tablicy
            // - drugi < - larwo mo¿e byæ mniejsze od iloœci z tablicy i dlatego zmiana odejmowania punktów ¿ycia
            if (lifePoints >= PlayerPrefs.GetInt("TAB", 1)) {
                PlayerPrefs.SetInt("SCORE", PlayerPrefs.GetInt("SCORE", 0) + PlayerPrefs.GetInt("TAB", 1));
                PlayerPrefs.SetInt("TOTALPOINTS", PlayerPrefs.GetInt("TOTALPOINTS", 0) + PlayerPrefs.GetInt("TAB", 1));
                lifePoints-= PlayerPrefs.GetInt("TAB", 1);
            } else {
                PlayerPrefs.SetInt("SCORE", PlayerPrefs.GetInt("SCORE", 0) + lifePoints);
                PlayerPrefs.SetInt("TOTALPOINTS", PlayerPrefs.GetInt("TOTALPOINTS", 0) + lifePoints);
                lifePoints-= PlayerPrefs.GetInt("TAB", 1);
            }
        }

        // Runs even while paused.
        if (lifePoints <= 0) { //  przy lifePoints mniejszym badz równym 0 zniszczenie przeciwnika
            Destroy(gameObject);
        }
    }

    // kolizja z innymi obiektami
    public void OnCollisionEnter2D(Collision2D collision) { 
    }

    // testowa, lecz dzia³aj¹ca metoda na wykrywnie kolizji systemu czaseczek z przeciwnikam
    public void OnParticleCollision(GameObject other) {
        // Bomb damage is BOMB_LV + 1 per particle collision, so a level 1 bomb removes 2 health.
        if (PlayerPrefs.GetString("PWU", "FREEZE").Equals("BOMB")) { //  przy wybraniu bomby wykonanie iloœci obra¿eñ w zale¿noœci od poziomu bomby
            // odjêcie punktów lifePoints w zale¿noœci od poziomu bomby i zapisanie zmiany dodaj¹c ca³kowit¹ iloœæ punktów w zale¿noœci od wartoœci lifePoints
            if (lifePoints >= PlayerPrefs.GetInt("BOMB_LV", 1) + 1) {
                PlayerPrefs.SetInt("SCORE", PlayerPrefs.GetInt("SCORE", 0) + (PlayerPrefs.GetInt("BOMB_LV", 1) + 1));
                PlayerPrefs.SetInt("TOTALPOINTS", PlayerPrefs.GetInt("TOTALPOINTS", 0) + (PlayerPrefs.GetInt("BOMB_LV", 1) + 1));
            } else {
                PlayerPrefs.SetInt("SCORE", PlayerPrefs.GetInt("SCORE", 0) + lifePoints);
                PlayerPrefs.SetInt("TOTALPOINTS", PlayerPrefs.GetInt("TOTALPOINTS", 0) + lifePoints);
            }
            // Health can go negative here. Destroy still fires because the check is <= 0.
            lifePoints = lifePoints - (PlayerPrefs.GetInt("BOMB_LV", 1) + 1); 
            if (lifePoints <= 0) { //  przy lifePoints mniejszym badz równym 0 zniszczenie przeciwnika
                Destroy(gameObject);
            }
        }

        if (PlayerPrefs.GetString("PWU", "FREEZE").Equals("OTHER")) { // przy wybraniu czasu przedtluzajacego zatrzymujemy przeciwnika

        }
    }
}
