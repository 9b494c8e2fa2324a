using UnityEngine;

// シングルトンでスコアを管理する。
public class ScoreManager : SingletonMonoBehaviour<ScoreManager>
{
    // スコア
    private int m_score;
    // ハイスコア
    private int m_high_score;

    public void Awake()
    {
        // Keeps only the instance found first; later copies in loaded scenes destroy themselves
        // before surviving loads.
        if (this != ScoreManager.Instance)
        {
            Destroy(this.gameObject);
            return;
        }
        DontDestroyOnLoad(this.gameObject);
    }

    // プロパティで外部にスコアを公開。
    public int Score
    {
        get { return m_score; }
        // Assigning directly does not update the high score; only AddScore does.
        set { m_score = value; }
    }
    public int HighScore
    {
        get { return m_high_score; }
    }

    // スコアを加算する。
    public void AddScore(int t_add_score)
    {
        m_score += t_add_score;
        // Strict comparison, so equalling the high score leaves it unchanged.
        if (m_score > m_high_score)
        {
            // スコアがハイスコアを越えたらハイスコアを更新する。
            m_high_score = m_score;
        }
    }
    /// <summary>
    /// Clears only the current score; the high score is kept.
    /// </summary>
    public void Reset()
    {
        m_score = 0;
    }
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
