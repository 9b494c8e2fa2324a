/*
 * Runs a ladder lottery: Start fixes the post count and ladder size, lays out the posts, hands the
 * rung array to the LotteryGenerator on the same object, and picks a random start post and a
 * result for each bottom post. Each frame, SetLot turns two clicks in the central screen square
 * into rung ends, SetConectLine pairs them and SetLine checks and stores the rung. A walk starts
 * at height lotLong on a post. EndGoal asks whether a rung lies lower on that post, GetNextLine
 * returns the nearest one, and the walk crosses to that rung's other end.
 */
using UnityEngine;
using UnityEngine.UI;

public class LotteryController : MonoBehaviour
{
    public GameObject Sphere;
    private GameObject SphereData;

    /// <summary>
    /// Generatorのゲームオブジェクトを格納する変数
    /// </summary>
    private GameObject Generator;

    /// <summary>
    /// 各折れ曲がる橋同士が最低どの程度離れていなければならないかを表す数値の予定
    /// </summary>
    public float lotDiffenseLong;

    /// <summary>
    /// はしご板の横の長さを表す
    /// </summary>
    public float lotLong;

    /// <summary>
    /// “人”の数
    /// </summary>
    public int lotLine;

    /// <summary>
    /// はしごの線の数
    /// </summary>
    public int lotFreeLine;
    /// <summary>
    /// 梯子の先の数を入れる配列を作る
    /// </summary>
    private int[] startNum;
    /// <summary>
    /// 梯子のゴールの数を入れる配列を作る
    /// </summary>
    private int[] goalNum;
    /// <summary>
    /// はしごの線を格納する配列、はしごの横棒の数と同じ
    /// </summary>
    private LineData[] line;
    /// <summary>
    /// はしごの上下の棒を格納する配列、人の数と同じ
    /// </summary>
    private LotData[] lot;

    /// <summary>
    /// 高さの最大値を格納する変数
    /// </summary>
    float width;
    /// <summary>
    /// 横の最大を格納する変数
    /// </summary>
    float height;
    /// <summary>
    /// 奥行の最大値を格納する変数
    /// </summary>
    float okuyuki;

    //新しくクリックしてをし設定する
    private bool step1;
    /// <summary>
    /// step1Lot and step1V hold the post and the 0..1 height fraction of the first click, and the
    /// step2 fields hold those of the second; both flags are cleared together once SetLine has been
    /// called.
    /// </summary>
    private int step1Lot;
    private float step1V;
    private bool step2;
    private int step2Lot;
    private float step2V;

    /// <summary>
    /// goAnsear holds one result per bottom post, indexed by post number; start is the post the
    /// answer walk begins from, and Ansear keeps the last result GetAnser returned.
    /// </summary>
    private ObstacleType Ansear;
    private ObstacleType[] goAnsear;
    private int start;


    // Start is called before the first frame update
    void Start()
    {

        //ついでにジェネレーターを瞬時に入れる
        Generator = GetComponent<LotteryGenerator>().gameObject;

        // The sphere is a child marker that SetLot moves every frame, passing whether the pointed
        // spot can take a rung end.
        SphereData = Instantiate(Sphere, transform);
        SphereData.GetComponent<SphereController>().SetIni(new Vector3(0, 0, 0), false);


        //値を手動で入力してきたけど、クラスに打ち込む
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

            /// <summary>
            /// 高さの最大値を格納する変数
            /// </summary>
            width = 5f;
            /// <summary>
            /// 横の最大を格納する変数
            /// </summary>
            height = 5f;
            /// <summary>
            /// 奥行の最大値を格納する変数
            /// </summary>
            okuyuki = 5f;


        }

        /// <summary>
        /// 梯子の先の数を入れる配列を作る
        /// </summary>
        startNum = new int[lotLine];
        /// <summary>
        /// 梯子のゴールの数を入れる配列を作る
        /// </summary>
        goalNum = new int[lotLine];
        //梯子の数を入れる配列に数をセットする
        for (int i = 0; i < lotLine; i++)
        {
            //左から順に数を入れていく
            startNum[i] = i;
            // startNum and goalNum begin as the identity mapping 0..lotLine-1; the per-frame walk
            // overwrites goalNum entries for posts that meet a rung.
            goalNum[i] = i;
        }

        /// <summary>
        /// はしごの上下の棒を格納する配列、人の数と同じ
        /// </summary>
        lot = new LotData[lotLine];
        //“人”の数と同じはしごの先ほどの配列を使って、インスタンスを作る
        for (int i = 0; i < lotLine; i++)
        {
            //場所の初期化
            lot[i].postion = new Vector3(0, 0, 0);
            //0~1스테이터스の初期化
            lot[i].postionPersent = new Vector3(0, 0, 0);
            //ｷを初期化
            lot[i].number = i;
        }

        /// <summary>
        /// はしごの線を格納する配列、はしごの横棒の数と同じ
        /// </summary>
        line = new LineData[lotFreeLine];
        //横線の配列を初期化
        for (int i = 0; i < lotFreeLine; i++)
        {
            //状態を初期化
            line[i].state = false;
            //先の高さを初期化
            line[i].point1Height = 0;
            //後半の高さを初期化
            line[i].point2Height = 0;
            //↑きを初期化
            line[i].point1Number = 0;
            //↑きを初期化
            line[i].point2Number = 0;
            //↑人の場所を初期化
            line[i].lot1Postion = new Vector3(0, 0, 0);
            //↑人の場所を初期化
            line[i].lot2Postion = new Vector3(0, 0, 0);
        }


        Random.Range(4, 3);






        //はしごの上下の棒を格納する配列、人の数と同じ
        lot = new LotData[lotLine];


        // Posts are spread evenly over -1..1 in postionPersent.x and scaled by width into world x;
        // y and z stay 0 because randData and the other ratios are zero.
        for (int i = 0; i < lotLine; i++)
        {
            //ランダムでどれだけ場所をずらすのかを判定し値を保存する配列を作る
            Vector3 randData = new Vector3(0, 0, 0);
            //場所の比率を保存する配列を作る
            Vector3 postionData = new Vector3(0, 0, 0);

            //一列試行の比率を代入
            if (lotLine == 1)//人が一人の時のエラー防止
            {
                // With one post, lotLine - 1 would be zero, so the single post is centred instead.
                postionData.x = 0;
            }
            else
            {
                // Example with lotLine 5: i = 0..4 gives -1, -0.5, 0, 0.5, 1, and with width 5 the
                // world x values are -5, -2.5, 0, 2.5, 5.
                postionData.x = i / ((float)lotLine - 1) * 2 - 1;
            }

            lot[i].postionPersent = postionData;



            //試行の場所も代入
            postionData.Set(
                lot[i].postionPersent.x * width,
                lot[i].postionPersent.y * height,
                lot[i].postionPersent.z * okuyuki
                );
            postionData += randData;

            // SetLine copies this position into each rung and the generator draws posts and rungs
            // from it, so it must be set before any rung is stored or drawn.
            lot[i].postion = postionData;
        }



        /// <summary>
        /// 新しくクリックをしてラインを引いているのを判定する変数
        /// </summary>
        step1 = false;
        /// <summary>
        /// 新しくクリックをしてラインを引いているせ変数
        /// </summary>
        step1Lot = 0;
        /// <summary>
        /// 新しくクリックをしてラインを引いているせ変数
        /// </summary>
        step1V = 0;
        /// <summary>
        /// 新しくクリックをしてラインを引いているのを判定する変数
        /// </summary>
        step2 = false;
        /// <summary>
        /// 新しくクリックをしてラインを引いているうし変数
        /// </summary>
        step2Lot = 0;
        /// <summary>
        /// 新しくクリックをしてラインを引いているせ変数
        /// </summary>
        step2V = 0;


        //GeneratorのsetIni函数を呼び出す
        Generator.GetComponent<LotteryGenerator>().SetIni(line, lotLine, lotFreeLine, lotDiffenseLong, lotLong);
        //Generatorのapeaar函数を呼び出す
        for (int i = 0; i < lotLine; i++)
        {
            // SetIni above stores this same line array reference in the generator, so rungs
            // written later by SetLine are seen by Apeaar(line) in Update; each post is drawn once
            // here.
            Generator.GetComponent<LotteryGenerator>().Apeaar(lot[i]);
        }


        //はしごを降りて行く数値を決める
        start = Random.Range(0, lotLine);

        //おじか別を決める人は決める
        this.goAnsear = new ObstacleType[lotLine];
        // Every bottom post gets a result from 0..3 (hand, leg, head or hit), and the whole set is
        // redrawn until hand, leg and head each appear at least once; with fewer than three posts
        // that cannot happen, so the loop needs lotLine of three or more.
        while (true)
        {
            bool hed = false;
            bool hand = false;
            bool leg = false;
            for (int i = 0; i < lotLine; i++)
            {
                this.goAnsear[i] = (ObstacleType)Random.Range(0, 4);
                if (this.goAnsear[i] == ObstacleType.head)
                {
                    hed = true;
                }
                if (this.goAnsear[i] == ObstacleType.hand)
                {
                    hand = true;
                }
                if (this.goAnsear[i] == ObstacleType.leg)
                {
                    leg = true;
                }
            }
            if (hed && hand && leg)
            {
                break;
            }
        }

        SphereData.GetComponent<SphereController>().SetIni(new Vector3(0, 0, 0), false);

        for (int i = 0; i < lotLine; i++)
        {
            {
                Vector3 postion = lot[i].postion;
                // Each result marker sits below its post at y -5, shifted 0.2 in x and 11 in z,
                // and is scaled to 1/lotLine, which is 0.2 for five posts.
                postion.y = -5f;
                postion.x += 0.2f;
                postion.z += 11f;

                if(lotLine == 0)
                {
                    Generator.GetComponent<LotteryGenerator>().SetHED(goAnsear[i], postion, new Vector2(1, 1));
                }
                else
                {
                    Generator.GetComponent<LotteryGenerator>().SetHED(goAnsear[i], postion, new Vector2(1/(float)lotLine, 1 / (float)lotLine));
                }
                
            }
        }
        {
            // The start marker goes above the start post at y 5, with the same z shift as the
            // result markers.
            Vector3 postion = lot[start].postion;
            postion.y = 5f;
            postion.z += 11f;

            Generator.GetComponent<LotteryGenerator>().SetBrein(
                postion,
                new Vector2(0.4f, 0.4f)
            );
        }

    }

    // Update is called once per frame
    void Update()
    {
        // Input is handled first, so a rung stored by this frame's click is included in the walk
        // and in the generator's redraw in the same frame.
        SetLot();
        // Recomputes goalNum for every post from the current rungs and logs each start and end
        // pair.
        GoLadderLottery();


        //GeneratorののApeaar函数を呼び出す
        Generator.GetComponent<LotteryGenerator>().Apeaar(line);

    }

    public void SetProblem()
    {
    }

    /// <summary>
    /// Needs Start to have run, since start and goAnsear are set there.
    /// </summary>
    public ObstacleType GetAnser()
    {
        this.Ansear = this.GoLadderLottery(this.start);
        return this.Ansear;
    }

    public void Delete()
    {
        Destroy(this.gameObject);
    }



    /// <summary>
    /// Each post starts at height lotLong and steps down: while EndGoal finds a lower rung on the
    /// current post, GetNextLine returns the nearest one and the walk moves to its other end at
    /// that end's height. Example: a rung from post 1 at 60 to post 2 at 55 takes a walker on post
    /// 1 from 100 to post 2 at 55, and the search continues below 55.
    /// </summary>
    private void GoLadderLottery()
    {
        /// <summary>
        /// 調べる線を決められる境界として使われる変数
        /// 始める時に以下重視の関数でゴールを現在正しいラインを基準に判定する
        /// この値を１００に近いならルールのみたないラインが引かれているとかもしれない
        /// </summary>
        float height = 0;

        /// <summary>
        /// 確認した値を入れる変数
        /// </summary>
        int goalCount;


        {
            for (int i = 0; i < lotLine; i++)
            {
                height = lotLong;
                goalCount = i;

                // If the post has no rung below the start height, goalCount stays i and goalNum[i]
                // keeps its earlier value.
                while (!EndGoal(goalCount, height))
                {
                    LineData lineD = GetNextLine(goalCount, height);
                    // Whichever end sits on the current post is where the walk enters; it leaves
                    // from the other end.
                    if (lineD.point1Number == goalCount)
                    {
                        goalCount = lineD.point2Number;
                        height = lineD.point2Height;
                    }
                    else
                    {
                        goalCount = lineD.point1Number;
                        height = lineD.point1Height;
                    }

                    //ゴールの数を配列に入れる(なかりしないと条件満たされるかもな解からぬや）
                    goalNum[i] = goalCount;
                }
                Debug.Log(i + "  and  " + goalCount);
            }
        }
    }


    /// <summary>
    /// Same walk for a single start post, returning the result of the post where it ends; lotNum
    /// must be in 0..lotLine-1, since it indexes goAnsear directly when no rung is met.
    /// </summary>
    private ObstacleType GoLadderLottery(int lotNum)
    {
        /// <summary>
        /// 調べる線を決められる境界として使われる変数
        /// 始める時に以下重視の関数でゴールを現在正しいラインを基準に判定する
        /// この値を１００に近いならルールのみたないラインが引かれているとかもしれない
        /// </summary>
        float height = lotLong;

        /// <summary>
        /// 確認した値を入れる変数
        /// </summary>
        int goalCount;


        {
            {
                goalCount = lotNum;

                while (!EndGoal(goalCount, height))
                {
                    LineData lineD = GetNextLine(goalCount, height);
                    if (lineD.point1Number == goalCount)
                    {
                        goalCount = lineD.point2Number;
                        height = lineD.point2Height;
                    }
                    else
                    {
                        goalCount = lineD.point1Number;
                        height = lineD.point1Height;
                    }
                }
            }
        }


        return this.goAnsear[goalCount];
    }


    /// <summary>
    /// ゴールにたどり着くを判定する関数
    /// でもその前に線ないブロックしない
    /// </summary>
    /// <param name="selectLine"></param>
    /// <param name="requirement"></param>
    bool EndGoal(int selectLine, float requirement = 0f)
    {
        /// <summary>
        /// 線の数を調べるのを終了した時に出力　つ探した
        /// </summary>
        bool ret = true;

        /// <summary>
        /// ループ格納内のカウンタ
        /// </summary>
        int i;

        int levelNum;

        /// <summary>
        /// 重視の高さを格納する変数
        /// </summary>
        float level = requirement;

        /// <summary>
        /// 一時的に次線番目のleveleほど低い高さ
        /// </summary>
        float levelNext = 0;

        // Returns false as soon as any stored rung has an end on selectLine strictly between 0 and
        // requirement, so true means the walk has reached the bottom. SetLine refuses heights at
        // or below 0, so every stored end passes the lower bound.
        for (i = 0; i < lotFreeLine; i++)
        {
            //無い値返さない（recvに値が来ないから）
            if (line[i].state == false)
            {
                continue;
            }

            //は老人がついている最後か
            if (line[i].point1Number == selectLine && line[i].point1Height < level && line[i].point1Height > levelNext)
            {
                levelNext = line[i].point1Height;
                levelNum = i;
                ret = false;

                // Only whether a rung exists is reported, not which one.
                break;
            }
            //右が老人かいてある最後か
            if (line[i].point2Number == selectLine && line[i].point2Height < level && line[i].point2Height > levelNext)
            {
                levelNext = line[i].point2Height;

                levelNum = i;

                ret = false;
                break;
            }

        }
        return ret;
    }



    /// <summary>
    /// ゴールにたどり着くを判定する関数
    /// でもその前に線ないブロックしない
    /// </summary>
    /// <param name="selectLine"></param>
    /// <param name="requirement"></param>
    LineData GetNextLine(int selectLine, float requirement = 0)
    {
        // If no rung qualifies, index 1 is returned; here it is only called after EndGoal has
        // found a rung under the same conditions, so a match exists.
        int retLineNum = 1;

        /// <summary>
        /// ループ格納内のカウンタ
        /// </summary>
        int i;

        /// <summary>
        /// 重視の高さを格納する変数
        /// </summary>
        float level = requirement;

        /// <summary>
        /// 一時的に次線番目のleveleほど低い高さ
        /// </summary>
        float levelNext = 0;



        // Every slot is scanned and levelNext rises each time a closer end is found, so the result
        // is the end on selectLine that lies highest below requirement. Example: ends at 30 and 70
        // with requirement 80 return the rung at 70.
        for (i = 0; i < lotFreeLine; i++)
        {
            //無い値返さない（recvに値が来ないから）
            if (line[i].state == false)
            {
                continue;
            }

            //は老人がついている最後か
            if (line[i].point1Number == selectLine && line[i].point1Height < level && line[i].point1Height > levelNext)
            {
                levelNext = line[i].point1Height;

                retLineNum = i;

            }
            //右が老人かいてある最後か
            if (line[i].point2Number == selectLine && line[i].point2Height < level && line[i].point2Height > levelNext)
            {
                levelNext = line[i].point2Height;

                retLineNum = i;
            }

        }
        return line[retLineNum];
    }


    /// <summary>
    /// 配列に座標を引着処理をする関数
    /// </summary>
    /// <param name="point1Height"></param>
    /// <param name="point2Height"></param>
    /// <param name="point1Lot"></param>
    /// <param name="point2Lot"></param>
    /// <param name="entyuu"></param>
    public bool SetLine(float point1Height, float point2Height, int point1Lot, int point2Lot, bool entyuu = false)
    {
        /// <summary>
        /// 全ての条件が満たされればは線きを通す
        /// </summary>
        bool ret = true;

        /// <summary>
        /// 構造体
        /// </summary>
        LineData ld;
        //構造体に値を代入
        ld.state = true;//線をき通す時パラメータがたせきう
        ld.point1Height = point1Height;
        ld.point2Height = point2Height;
        // point1Lot and point2Lot index lot, so they must be valid post numbers; the copied
        // positions give the rung's x and z when it is drawn.
        ld.lot1Postion = lot[point1Lot].postion;
        ld.lot2Postion = lot[point2Lot].postion;
        ld.point1Number = point1Lot;
        ld.point2Number = point2Lot;


        //0未満や梯子の長さ二大きい少ない
        {
            if (ret)
            {
                // Heights must lie strictly inside 0..lotLong; 0 or 100 with the defaults is
                // refused, which keeps every stored end inside the range the walk searches.
                if (ld.point1Height <= 0 || ld.point2Height <= 0)
                {
                    ret = false;
                }
                if (ld.point1Height >= lotLong || ld.point2Height >= lotLong)
                {
                    ret = false;
                }
            }
        }

        //隣り合わせていない2本を結んだら　（削除してもよい）
        {
            if (ret)
            {
                // Only neighbouring posts may be joined; with entyuu set, the first and last posts
                // may also be joined, a difference of lotLine - 1, which is 4 for five posts.
                if (Mathf.Abs(ld.point1Number - ld.point2Number) != 1)
                {
                    ret = false;
                }
                //始めと終わりを入れ替えることができる
                if (entyuu && Mathf.Abs(ld.point1Number - ld.point2Number) == lotLine - 1)
                {
                    ret = true;
                }
            }
        }
        //要りの位地が近い線の判定の対象判定
        { 
            if (ret)
            {
                // Refuses the rung if a stored rung has an end on either of its posts within
                // lotDiffenseLong of the new end's height. Example with the default 2: an end at
                // 50 on post 2 blocks new ends on post 2 from 48 to 52 inclusive.
                for (int j = 0; j < lotFreeLine; j++)
                {
                    //無い値返さない（recvに値が来ないから）
                    if (line[j].state == false)
                    {
                        continue;
                    }


                    if (line[j].point1Number == ld.point1Number && Mathf.Abs(line[j].point1Height - ld.point1Height) <= lotDiffenseLong)
                    {
                        ret = false;
                    }
                    if (line[j].point1Number == ld.point2Number && Mathf.Abs(line[j].point1Height - ld.point2Height) <= lotDiffenseLong)
                    {
                        ret = false;
                    }
                    if (line[j].point2Number == ld.point1Number && Mathf.Abs(line[j].point2Height - ld.point1Height) <= lotDiffenseLong)
                    {
                        ret = false;
                    }
                    if (line[j].point2Number == ld.point2Number && Mathf.Abs(line[j].point2Height - ld.point2Height) <= lotDiffenseLong)
                    {
                        ret = false;
                    }
                }
            }
        }

        //配列に確認したデータを送りこむ
        {
            // A copy goes into the first slot whose state is false; if all lotFreeLine slots are
            // taken, the rung is dropped and false is returned.
            if (ret)
            {
                //エラーがあるかの確認
                ret = false;
                //フリー状態な配列に空いている番くなら追加
                for (int j = 0; j < lotFreeLine; j++)
                {
                    //無い値返さない（recvに値が来ないから）
                    if (line[j].state == true)
                    {
                        continue;
                    }

                    line[j] = ld;
                    ret = true;
                    break;
                }
            }
        }
        return ret;
    }



    /// <summary>
    /// はしごのラインをクリックして引く,主に画面を押されてのであれこれしたい
    /// </summary>
    void SetLot()
    {
        // Unless the checks below change them, the marker goes to the origin with the highlight
        // off.
        bool outOfArea = true;

        bool maouse = false;

        Vector2 spherePostionPersent = new Vector2(0, 0);
        Vector3 spherePostion = new Vector3(0, 0, 0);
        /// <summary>
        /// マウスの場所を保存する
        /// </summary>
        Vector2 mausePostion = new Vector2(0, 0);

        // The mouse position is scaled to 0..1 by screen size; only the central square from 0.25
        // to 0.75 is active, and (v - 0.5) * 4 maps it to -1..1. Example: x 0.625 gives 0.5, the
        // ratio of the fourth of five posts.
        mausePostion = Input.mousePosition;
        mausePostion.x = mausePostion.x / Screen.width;
        mausePostion.y = mausePostion.y / Screen.height;

        if (mausePostion.y >= 0.25f && mausePostion.y <= 0.75f && mausePostion.x >= 0.25f && mausePostion.x <= 0.75f)
        {
            spherePostionPersent.x = (mausePostion.x - 0.5f) * 4;
            spherePostionPersent.y = (mausePostion.y - 0.5f) * 4;
            outOfArea = false;

            maouse = true;
        }

        //成書の位地を下として点を来る決定する
        if (!outOfArea)
        {
            /// <summary>
            /// 人を格納する変数
            /// </summary>
            int lot = 0;
            /// <summary>
            /// 差を保存する変数
            /// 初期値は比較がおわっているクリックされた場所必ず差は引かれるから大きな値是なのである
            /// </summary>
            float difference = 990;

            //クリックした場所と一番たかい人を探す
            for (int i = 0; i < lotLine; i++)
            {
                //一致の場合
                if (spherePostionPersent.x == this.lot[i].postionPersent.x)
                {
                    // An exact ratio match ends the search; otherwise the closest post is kept,
                    // and the >= comparison lets a later post win a tie, so a point midway between
                    // two posts picks the right one.
                    lot = i;
                    break;
                }
                //一致する場合なかったら
                else
                {
                    float lot_placeData = Mathf.Abs(spherePostionPersent.x - this.lot[i].postionPersent.x);
                    if (difference >= lot_placeData)
                    {
                        lot = i;

                        difference = lot_placeData;

                    }
                }
            }

            // The marker snaps to the chosen post's x and z and follows the pointer vertically,
            // from -5 to 5 with the default height.
            spherePostion.y = height * spherePostionPersent.y;
            spherePostion.x = this.lot[lot].postion.x;
            spherePostion.z = this.lot[lot].postion.z;


            // lotLong * (y / 2 + 0.5) turns the -1..1 ratio into a ladder height; y 0.5 gives 75.
            // With no first end chosen, the spot only has to be clear of nearby ends. Once a first
            // end is chosen, the spot must also make a neighbouring, non-crossing rung with it,
            // and step1V * lotLong gives back that first end's height.
            if (SetLineJugNearPoint(lotLong * (spherePostionPersent.y / 2 + 0.5f), lot) && !step1)
            {
                if (Input.GetMouseButtonDown(0))
                {//ラインが引かれてもよく、線が引かれていないかつ押されていたら
                    SetConectLine(true, lot, spherePostionPersent.y);
                }
            }
            else if(!step1)
            {
                maouse = false;
            }
            else if(SetLineJugNearPoint(lotLong * (spherePostionPersent.y / 2 + 0.5f), lot) && SetLineJugSetPoint(step1V * lotLong, lotLong * ((spherePostionPersent.y / 2) + 0.5f),step1Lot, lot))
            {
                maouse = true;
                if (Input.GetMouseButtonDown(0))
                {//ラインが引かれてもよく、線が引かれていないかつ押されていたら
                    SetConectLine(true, lot, spherePostionPersent.y);
                }

                
            }
            else
            {
                maouse = false;
            }

        }

        // Runs every frame, so the marker follows the pointer even when nothing is clicked.
        SphereData.GetComponent<SphereController>().SetIni(spherePostion, maouse);
    }

    /// <summary>
    /// 線を引く情報を登録する　判定線はフラッグで決める
    /// </summary>
    /// <param name="flag"></param>
    private void SetConectLine(bool flag,int lod,float postion)
    {
        // postion is the -1..1 vertical ratio, stored as a 0..1 fraction; example: -0.5 becomes
        // 0.25, a height of 25 once scaled by lotLong.
        if (flag && !step1)//引いてよく１つ目が引かれていないか
        {//１つ目にラインを引く

            step1 = true;
            step1Lot = lod;
            step1V = (postion / 2) + 0.5f;
        }
        else if (flag && !step2)//引いてよく２つ目が引かれていないか
        {
            step2 = true;
            step2Lot = lod;
            step2V = (postion / 2) + 0.5f;
            // The pair is passed in click order, so point1 may be the right-hand post, and both
            // flags are cleared whether or not SetLine accepts the rung.
            if (step1 && step2)
            {
                float pos1 = step1V * lotLong;
                float pos2 = step2V * lotLong;
                SetLine(pos1, pos2, step1Lot, step2Lot);
                step1 = false;
                step2 = false;
            }
        }
    }



    /// <summary>
    /// 同じ場所に存在する橋がいるかを確認するを判定する部分（予定）
    /// </summary>
    /// <param name="selectLine"></param>
    bool SetLineJugNearPoint(float pointHeight, int pointLot,bool entyuu = false)
    {
        /// <summary>
        /// 線の数を調べるのを終了した時に出力　つ探した
        /// </summary>
        bool ret = true;

        /// <summary>
        /// ループ格納内のカウンタ
        /// </summary>
        int i;



        // Returns false if a stored rung has an end on pointLot within lotDiffenseLong of
        // pointHeight, the same spacing rule SetLine applies to each new end.
        for (i = 0; i < lotFreeLine; i++)
        {
            //無い値返さない（recvに値が来ないから）
            if (line[i].state == false)
            {
                continue;
            }
            //線のあるやにデータを書き込む時一致しているか
            if (line[i].point1Number == pointLot && Mathf.Abs(line[i].point1Height - pointHeight) <= lotDiffenseLong)
            {
                ret = false;
            }

            if (line[i].point2Number == pointLot && Mathf.Abs(line[i].point2Height - pointHeight) <= lotDiffenseLong)
            {
                ret = false;
            }
        }
        return ret;
    }


    /// <summary>
    /// 同じ場所に存在する橋がいるかを確認するを判定する部分（予定）
    /// </summary>
    /// <param name="point1Height"></param>
    /// <param name="point2Height"></param>
    /// <param name="point1Lot"></param>
    /// <param name="point2Lot"></param>
    /// <param name="entyuu"></param>
    bool SetLineJugSetPoint(float point1Height, float point2Height, int point1Lot, int point2Lot, bool entyuu = false)
    {
        /// <summary>
        /// 全ての条件が満たされればは線きを通す
        /// </summary>
        bool ret = true;

        /// <summary>
        /// 構造体
        /// </summary>
        LineData ld;
        //構造体に値を代入
        ld.state = true;//線をき通す時パラメータがたせきう
        ld.point1Height = point1Height;
        ld.point2Height = point2Height;
        ld.lot1Postion = lot[point1Lot].postion;
        ld.lot2Postion = lot[point2Lot].postion;
        ld.point1Number = point1Lot;
        ld.point2Number = point2Lot;

        //隣り合わせていない2本を結んだら　（削除してもよい）
        {
            if (ret)
            {
                // Same neighbour rule as SetLine, including the first-to-last case when entyuu is
                // set.
                if (Mathf.Abs(ld.point1Number - ld.point2Number) != 1)
                {
                    ret = false;
                }
                //始めと終わりを入れ替えることができる
                if (entyuu && Mathf.Abs(ld.point1Number - ld.point2Number) == lotLine - 1)
                {
                    ret = true;
                }
            }
        }

        //要りの位地が近い線の判定の対象判定
        {
            if (ret)
            {
                float height1;
                float height2;
                float heightMin;
                float heightMax;

                // heightMin and heightMax order the new rung's ends; height1 and height2 below
                // order each stored rung's ends, larger first.
                if(ld.point1Height > ld.point2Height)
                {
                    heightMax = ld.point1Height;
                    heightMin = ld.point2Height;
                }
                else
                {
                    heightMax = ld.point2Height;
                    heightMin = ld.point1Height;
                }

                // Only rungs between the same two posts, in either order, are compared. The new
                // rung is refused when the spans interleave: a stored end lies strictly inside the
                // new span, or a new end lies strictly inside the stored one. Example: new 40..60
                // against stored 50..70 is refused, while stored 70..80 is kept.
                for (int j = 0; j < lotFreeLine; j++)
                {
                    //無い値返さない（recvに値が来ないから）
                    if (line[j].state == false)
                    {
                        continue;
                    }

                    //線のあるやにデータを書き込む時一致しているか 本来はあってはい気時線の太さ
                    if (line[j].point1Number == ld.point1Number && line[j].point2Number == ld.point2Number ||
                        line[j].point1Number == ld.point2Number && line[j].point2Number == ld.point1Number)
                    {
                        {
                            if (line[j].point1Height > line[j].point2Height)
                            {
                                height1 = line[j].point1Height;
                                height2 = line[j].point2Height;
                            }
                            else
                            {
                                height1 = line[j].point2Height;
                                height2 = line[j].point1Height;
                            }
                        }

                        //線をひくと交差している時
                        if ((heightMax > height1 && height1 > heightMin) ||
                            (heightMax > height2 && height2 > heightMin) ||
                            (height1 > heightMax && heightMax > height2) ||
                            (height1 > heightMin && heightMin > height2))
                        {
                            ret = false;
                        }
                    }
                }
            }
        }

        return ret;
    }
}
