using UnityEngine;

/// <summary>
/// あみだくじのはしごの横じなの設定データ
/// </summary>
public struct LineData
{
    /// <summary>
    /// 線が引かれているかどうか「引く＝0 引かれた＝１」
    /// </summary>
    public bool state;
    /// <summary>
    /// 線の左側の高さ
    /// </summary>
    public float point1Height;
    /// <summary>
    /// 線の右側の高さ
    /// </summary>
    public float point2Height;
    /// <summary>
    /// 線の添付線の左側の添付付き場所
    /// </summary>
    public int point1Number;
    /// <summary>
    /// 線の添付線の右側の添付付き場所
    /// </summary>
    public int point2Number;
    /// <summary>
    /// 線の添付線の左側の一番高い場所
    /// </summary>
    public Vector3 lot1Postion;
    /// <summary>
    /// 線の添付線の右側の一番高い場所
    /// </summary>
    public Vector3 lot2Postion;
}

/// <summary>
/// じんをあらわす継承の定義
/// </summary>
public struct LotData
{
    /// <summary>
    /// カメラから見たあみだくじのじんの場所
    /// </summary>
    public Vector3 postion;
    /// <summary>
    /// 左右に動いてるいるじんの位置をあらわす
    /// -1="人"の存在比率が左右一番端
    /// 1="人"の存在比率が左右一番端
    /// 0="人"の存在比率が左だから２／右に２／
    /// </summary>
    public Vector3 postionPersent;
    /// <summary>
    /// "人"の番号
    /// 左から０／２／３／４／４
    /// 一人ずらすごと１が上がる
    /// </summary>
    public int number;
}


/// <summary>
/// じんをあらわす継承の定義
/// </summary>
public enum ObstacleType
{
    /// <summary>
    /// 手
    /// </summary>
    hand,
    /// <summary>
    /// ⾜
    /// </summary>
    leg,
    /// <summary>
    /// 頭
    /// </summary>
    head,
    /// <summary>
    /// 全て当たり
    /// </summary>
    hit,
}



/// <summary>
/// Draws from the data the controller shares with it. It instantiates one Kuzi bar per pole and one
/// per newly active rung, plus the outcome markers and the start marker.
/// </summary>
public class LotteryGenerator : MonoBehaviour
{
    public GameObject Controller;

    public GameObject Kuzi;
    public GameObject Brein;

    public GameObject hand;
    public GameObject leg;
    public GameObject head;
    public GameObject hazure;
    public GameObject sphere;


    /// <summary>
    /// 各折れ曲がる橋同士が最低どの程度離れていなければならないかを表す数値の予定
    /// </summary>
    float lotDiffenseLong;
    /// <summary>
    /// はしご板の横の長さを表す
    /// </summary>
    float lotLong;
    /// <summary>
    /// “人”の数
    /// </summary>
    int lotLine;
    /// <summary>
    /// はしごの線の数
    /// </summary>
    int lotFreeLine;



    /// <summary>
    /// 横幅を格納する変数
    /// </summary>
    float width;
    /// <summary>
    /// 高さを格納する変数
    /// </summary>
    float height;
    /// <summary>
    /// 奥行を格納する変数
    /// </summary>
    float okuyuki;
    /// <summary>
    /// どこまで横ま行けるかを格納する変数
    /// </summary>
    float leftRight;

    /// <summary>
    /// 引いた線の太さを調整する変数
    /// </summary>
    float sizeKuzi;


    //============以下一時的なスクリプトの影響されたトードの格納庫三書くに

    /// <summary>
    /// contorolerを乗せているオブジェクトを格納する変数
    /// </summary>
    public GameObject BerPrefabB;//____(・)Ｃ＝３＝３＝３＝３＝３にゅろ
    public GameObject BerPrefabW;//____(・)Ｃ＝３＝３＝３＝３＝３にゅろ


    //================================================================




    /// <summary>
    /// はしごの線を格納する配列
    /// </summary>
    private LineData[] line;
    /// <summary>
    /// はしごの横棒の数と同じ横棒を格納する配列
    /// 引かれていいる線を格納する
    /// </summary>
    private GameObject[] lineObject;
    /// <summary>
    /// 前のフレームではじめて入るクジをスウォンするスクリプト
    /// </summary>
    private bool[] jugmentState;

    /// <summary>
    /// はしご板を出力する時の ”カズラ”　数を格納する変数
    /// </summary>
    private LotteryController lotteryC;


    // Start is called before the first frame update
    private void Start()
    {

        //値を手動設定に格納スクリプト
        {
            /// <summary>
            /// “人”の数
            /// </summary>
            lotLine = 5;
            /// <summary>
            /// はしごの線の数
            /// </summary>
            lotFreeLine = 100;

            /// <summary>
            /// 各折れ曲がる橋同士が最低どの程度離れていなければならないかを表す数値の予定
            /// </summary>
            lotDiffenseLong = 2f;

            /// <summary>
            /// はしご板の横の長さを表す
            /// </summary>
            lotLong = 100f;

        }
        //変数の初期化
        //どこまで近づくのかの数値を格納する
        leftRight = 5;

        //lotteryの継承を取得する
        lotteryC = GetComponent<LotteryController>();

        /// <summary>
        /// はしご板を出力する時の ”カズラ”　数を取得する移行予定
        /// </summary>
        line = new LineData[lotFreeLine];

        /// <summary>
        /// 線を配列に ”カズラ”　数に並べるのスクリプト
        /// </summary>
        lineObject = new GameObject[lotFreeLine];

        /// <summary>
        /// 前のフレームではじめて入るクジをスウォンするスクリプト
        /// </summary>
        jugmentState = new bool[lotFreeLine];
        // jugmentState mirrors which rung slots have already been drawn, so each rung is
        // instantiated only once.
        for (int i = 0; i < lotFreeLine; i++)
        {//脳を配列に並べる
            jugmentState[i] = false;
        }



        /// <summary>
        /// サイズを格納する変数
        /// </summary>
        SpriteRenderer spriteR = Controller.GetComponent<SpriteRenderer>();
        //横幅を格納する変数
        this.width = spriteR.bounds.size.x;
        //高さを心札する変数
        this.height = spriteR.bounds.size.y;

        //引いた線の太さを調整する変数
        sizeKuzi = 0.02f;


    }

    /// <summary>
    /// initialization
    /// </summary>
    /// <param name="lineData"></param>
    /// <param name="lotLine"></param>
    /// <param name="lotFreeLine"></param>
    /// <param name="lotDiffenseLong"></param>
    /// <param name="lotLong"></param>
    public void SetIni(LineData[] lineData, int lotLine, int lotFreeLine, float lotDiffenseLong, float lotLong)
    {
        //値の初期化
        {
            //横幅を格納する変数（初期化してない時もあったりしたら木もしない）
            //変数の初期化
            this.lotLine = lotLine;

            this.lotFreeLine = lotFreeLine;

            this.lotDiffenseLong = lotDiffenseLong;

            this.lotLong = lotLong;

            //どこまで近づくのかの数値を格納する
            leftRight = 5;
            //奥行を格納する変数
            this.width = 0.02f;
            //奥行を格納する変数
            this.height = 0.02f;


            /// <summary>
            /// 横幅を格納する変数
            /// </summary>
            this.width = 5f;
            /// <summary>
            /// 高さを格納する変数
            /// </summary>
            this.height = 5f;
            /// <summary>
            /// 奥行を格納する変数
            /// </summary>
            this.okuyuki = 5f;

            //引いた線の太さを調整する変数
            sizeKuzi = 0.02f;
        }


        // Arrays are reference types, so this is the controller's array, and SetLine writes into
        // the same elements.
        this.line = lineData;

        {
            //前のフレームではじめて入るクジをスウォンするスクリプト
            jugmentState = new bool[lotFreeLine];
            //脳を配列に並べる
            for (int i = 0; i < lotFreeLine; i++)
            {//脳を配列に並べる
                // Cleared so every active rung in the shared array is drawn on the next Apeaar
                // call.
                jugmentState[i] = false;
            }
        }
    }

    // Update is called once per frame
    private void Update()
    {

    }




    /// <summary>
    /// はしご板を出力する変数
    /// </summary>
    /// <param name="lineData">引数の以下２つでオーバーロードしている</param>
    public void Apeaar(LineData[] lineData)
    {
        //線を配列の数だけ移動する
        for (int i = 0; i < lotFreeLine; i++)
        {
            //今まで引かれていた線と新しく引かれた線が一致している
            if (lineData[i].state == jugmentState[i])
            {
                // The slot is unchanged since the last call, so nothing is instantiated.
                continue;
            }
            //今まで引かれていた線に変化があり、線が引かれていない
            else if (lineData[i].state == false)
            {
                // A slot that went from active to inactive creates nothing. Only a change from
                // inactive to active draws a bar.
                continue;
            }
            else
            {/// <summary>
             /// 変数重視の変数
             /// </summary>
                #region


                /// <summary>
                /// 線を引いた時に変更の溶接格納する導第
                /// </summary>
                float point1XMam = lineData[i].lot1Postion.x;
                // Maps height 0..lotLong onto -leftRight..leftRight. With 5 and 100, height 25
                // gives 5 * 2 * 0.25 - 5 = -2.5.
                float point1Ymam = leftRight * 2 * (lineData[i].point1Height / lotLong) - leftRight;
                float point1Zmam = lineData[i].lot1Postion.z;

                /// <summary>
                /// 線を引いた時に変更の溶接格納する線形
                /// </summary>
                float point2XMam = lineData[i].lot2Postion.x;
                float point2Ymam = leftRight * 2 * (lineData[i].point2Height / lotLong) - leftRight;
                float point2Zmam = lineData[i].lot2Postion.z;

                //回転を決める(二点から求めた方向ベクトル）
                Vector3 direction = new Vector3(point1XMam, point1Ymam, point1Zmam) - new Vector3(point2XMam, point2Ymam, point2Zmam);
                //線の長さをだす
                Vector3 postion;
                postion.x = point1XMam - point2XMam;
                postion.y = point1Ymam - point2Ymam;
                postion.z = point1Zmam - point2Zmam;

                //坐標を写出す
                Vector3 vecA = new Vector3(0, 0, 0);
                vecA.x = (point1XMam + point2XMam) * 0.5f;
                vecA.y = (point1Ymam + point2Ymam) * 0.5f;
                vecA.z = (point1Zmam + point2Zmam) * 0.5f;

                //chengeは畳み込んだベクトルを使って変化を直前計算する変数
                Vector3 change = direction;
                // change keeps the raw difference; only direction is normalized.
                direction.Normalize();
                float tyousei = 0;
                // change.y / direction.y equals the full length of the difference. Example: (3, 4, 0)
                // normalizes to (0.6, 0.8, 0), and 4 / 0.8 = 5. For a level rung this ratio is
                // unstable, so the x difference is used instead.
                if (Mathf.Abs(change.y) <= 0.0005f)
                {
                    //ゼロ除算をしないため
                    tyousei = postion.x;
                }
                else
                {
                    //引かれた線の太さを調整する
                    //線の斜めを調整すし、引かれた線の太さを調整する
                    tyousei = change.y / direction.y;
                }


                Vector3 line;
                // Each axis is divided by sizeKuzi (0.02), which is a factor of 50. A rung of
                // length 5 gets a y scale of 250.
                line.x = 0.4f / sizeKuzi;
                line.y = tyousei / sizeKuzi;
                line.z = 0.4f / sizeKuzi;

                GameObject kuziA = Instantiate(Kuzi, transform);
                kuziA.GetComponent<KuziController>().SetIni(
                    direction,
                    line,
                    vecA
                    );
                #endregion
            }
        }

        //線の位置を修正するを実効する
        for (int i = 0; i < lotFreeLine; i++)
        {
            // Records the states only after drawing, so the next call sees just the new changes.
            jugmentState[i] = lineData[i].state;
        }

    }


    /// <summary>
    /// 頂点部分は　はしごのパーツを表示して
    /// </summary>
    /// <param name="lot"></param>
    public void Apeaar(LotData lot)
    {
        //以下２つを聞くメソッドで共有する数値
        GameObject kuziA;
        Vector3 line;
        float kaisu = 0;

        //線の太さを調整する
        line.x = 0.4f / sizeKuzi;
        // Every pole bar gets a y scale of 10 / 0.02 = 500 and no rotation.
        line.y = 10 / sizeKuzi;
        line.z = 0.4f / sizeKuzi;

        kuziA = Instantiate(Kuzi, transform);
        kuziA.GetComponent<KuziController>().SetIni(
            kaisu,
            line,
            lot.postion
            );
    }

    /// <summary>
    /// Every value other than hand, leg and head, including hit, uses the hazure prefab. The
    /// position is local to this transform, and a Vector2 scale leaves local z at 0.
    /// </summary>
    public void SetHED(ObstacleType type, Vector3 postion, Vector2 scale)
    {
        GameObject gameObject;
        switch (type)
        {
            case ObstacleType.hand:
                gameObject = Instantiate(hand, transform);
                break;
            case ObstacleType.leg:
                gameObject = Instantiate(leg, transform);
                break;
            case ObstacleType.head:
                gameObject = Instantiate(head, transform);
                break;
            default:
                gameObject = Instantiate(hazure, transform);
                break;
        }

        gameObject.transform.localPosition = postion;
        gameObject.transform.localScale = scale;
    }

    public void SetBrein(Vector3 postion, Vector2 scale)
    {
        GameObject gameObject;
        gameObject = Instantiate(Brein, transform);


        gameObject.transform.localPosition = postion;
        gameObject.transform.localScale = scale;

    }

}
