/*
 * Shows an opening story one page at a time, typing each page out character by character, and then
 * shows a button that loads the Game scene. Start types the first page. After that, each call to
 * ChangeTextSpeed either speeds up the page being typed or, once that page is done, starts the
 * next one. The typing coroutine and ChangeTextSpeed share isTextWritting, textCount and
 * textSpeed. That way only one page is typed at a time, and the page index moves only when a page
 * finishes.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Text.RegularExpressions;
using System.Text;

public class PrologeMaster : MonoBehaviour
{
    /// <summary>
    /// Must carry a Text component; Awake caches it in pText.
    /// </summary>
    public GameObject textObject;
    /// <summary>
    /// Hidden in Awake and shown only after the last page has been typed and one more call arrives.
    /// </summary>
    public GameObject button;

    private Text pText;
    /// <summary>
    /// True from the moment a writer coroutine starts until its page is complete. ChangeTextSpeed
    /// reads it to choose between speeding up and advancing.
    /// </summary>
    private bool isTextWritting;
    /// <summary>
    /// Index of the next page to type. It is raised only at the end of a writer coroutine.
    /// </summary>
    private int textCount;
    /// <summary>
    /// Frames per revealed character: a character appears on frames where the frame counter is a
    /// multiple of this value.
    /// </summary>
    private int textSpeed = 5;

    string[] textList = {
        "......。　　\n\nおおっ！！！    \nついに現れたのじゃな。\n時を超えることのできる勇者よ。",
        "勇者よ。世界を救っては\nくれないじゃろうか。  \n世界に突如現れた\nモンスターの大群により、\n世界は崩壊を迎えておる。",
        "それが、とんでもなく強いのじゃ。\nよくある物語じゃと、\n勇者がある程度経験を積んで\n仲間を増やしてなんとか魔王と\n同等の力を手に入れられるじゃろ？",
        "そんなことが不可能なほどに強い。\n何をしても絶対勝てないほど\n強いのじゃ。",
        "しかし、お主にだけは世界を\n救えるかも知れぬのじゃ。 \n世界線を超えることのできる\n唯一の勇者よ。",
        "世界というのは、同時に、\n並行的に無数存在しておる。\nいわゆる「パラレルワールド」\nというやつじゃな。",
        "お主にはその世界線を越えて\n別の世界の崩壊前の時間に\n移動することができるのじゃ。  \nその力を使って、\nいつの日かモンスターを倒し\n世界を救ってほしいのじゃ。",
        "世界を移動すれば\nお主がモンスターと戦った経験や\n仲間はすべて無かったことになる。",
        "しかし、世界線を移動しても\n消えることの無い宝物が\nこの世には存在する。",
        "その宝物を集めて、\nいつの日か世界を救ってほしい。",
        "世界がいくつ崩壊しようとも\nいつの日か...。    \n頼むぞ。    \n勇者よ"
    };

    void Awake()
    {
        // Typing speed is counted in frames, so the frame rate sets the real speed. At 60 fps and
        // a speed of 5, twelve characters appear per second.
        Application.targetFrameRate = 60;
        pText = textObject.GetComponent<Text>();
        button.SetActive(false);
    }

	// Use this for initialization
	void Start () 
    {
        // textCount starts at 0 here, so the first page is typed with no call needed.
        StartCoroutine(textWriter(textList[textCount]));	
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    //テキストのスピード調整
    public void ChangeTextSpeed()
    {
        // A call made while a page is being typed never starts a second coroutine. It only drops
        // the speed to one character per frame until that page ends.
        if (isTextWritting)
        {
            textSpeed = 1;
        }
        else
        {
            // Sound effect 4 plays on every advance, including the final call that reveals the
            // button.
            SoundManager.Instance.PlaySE (4);

            // textCount already points past the page just finished. Once it equals the page count,
            // there is nothing left to type.
            if(textCount < textList.Length)
            {
                StartCoroutine(textWriter(textList[textCount]));
            }
            else
            {
                Debug.Log("全てのテキスト表示終了");
                button.SetActive(true);
            }
            
        }
    }

    public void ChangeScene()
    {
        Application.LoadLevel("Game");
    }

    //テキスト表示
    IEnumerator textWriterColor(string text)
    {
        //速度初期化
        textSpeed = 5;

        // Follows the same timing and tag rules as textWriter below, but also asks SoundManager
        // for sound effect 4 as characters are shown.
        isTextWritting = true;

        //テキストから文字列を削除
        pText.text = string.Empty;

        //ちょい強制的に待ち時間
        yield return new WaitForSeconds(0.5f);

        //いま表示してる文字列の個数
        int len = 0;
        int count = 0;
        StringBuilder sb = new StringBuilder();
        pText.text = sb.ToString();
        Regex r = new Regex(@"^\[[0-9A-F]{6}\]$");

        yield return null;

        //文字が最大数？
        while (len < text.Length)
        {
            //カウント
            count++;

            //速度
            if (count % textSpeed == 0)
            {
                if(count % textSpeed*3 == 0)
                {
                    //文字送りのたびに音を鳴らす。
                    SoundManager.Instance.PlaySE(4);  
                    Debug.Log ("oto ");
                }

                //表示する文字列を取得
                string txt = text.Substring(len, 1);
                if(txt == "[")
                {
                    if(len+3<text.Length)
                    {
                        txt = text.Substring(len,3);
                        if(txt == "[-]")
                        {
                            //[-]で文字を区切る
                            sb.Append(txt);
                            len += 3;
                        }
                        else if (len + 8 < text.Length)
                        {
                            txt = text.Substring(len,8);
                            if(r.IsMatch(txt))
                            {
                                sb.Append(txt);
                                len += 8;
                            }
                        }
                    }
                    if(len>=text.Length)
                    {
                        break;
                    }
                }

                //テキスト変更
                sb.Append(text.Substring(len, 1));
                pText.text = sb.ToString();
                len++;
            }
            //1フレーム待機
            yield return null;
        }

        textCount++;

        isTextWritting = false;
    }


    //テキスト表示
    IEnumerator textWriter(string text)
    {
        //速度初期化
        textSpeed = 5;

        // Set before the first yield. StartCoroutine runs the coroutine up to that point at once,
        // so the flag is already true when the caller continues.
        isTextWritting = true;

        //テキストから文字列を削除
        pText.text = string.Empty;

        //ちょい強制的に待ち時間
        yield return new WaitForSeconds(0.5f);

        //いま表示してる文字列の個数
        int len = 0;
        // Counts frames since typing began. Each page starts back at speed 5, so a speed-up
        // applies only to the page it was made on.
        int count = 0;
        StringBuilder sb = new StringBuilder();
        pText.text = sb.ToString();
        // Matches exactly a bracket, six uppercase hex digits and a closing bracket.
        Regex r = new Regex(@"^\[[0-9A-F]{6}\]$");

        yield return null;

        //文字が最大数？
        while (len < text.Length)
        {
            //カウント
            count++;

            //速度
            if (count % textSpeed == 0)
            {
                //表示する文字列を取得
                string txt = text.Substring(len, 1);
                // Recognised tags are appended whole so they never show half-typed. The character
                // after a tag is added in the same step. For "[FF0000]A": len 0 gives "[FF", not
                // "[-]"; 8 < 9, so "[FF0000]" matches, len becomes 8, "A" is appended and len
                // becomes 9.
                if(txt == "[")
                {
                    // The comparison is strict. A tag that ends exactly at the end of the page is
                    // not recognised, and its "[" is typed as an ordinary character.
                    if(len+3<text.Length)
                    {
                        txt = text.Substring(len,3);
                        if(txt == "[-]")
                        {
                            //[-]で文字を区切る
                            sb.Append(txt);
                            len += 3;
                        }
                        else if (len + 8 < text.Length)
                        {
                            txt = text.Substring(len,8);
                            if(r.IsMatch(txt))
                            {
                                sb.Append(txt);
                                len += 8;
                            }
                        }
                    }
                    // Stops if the tag used up the rest of the text, because Substring(len, 1)
                    // would throw past the end.
                    if(len>=text.Length)
                    {
                        break;
                    }
                }

                //テキスト変更
                sb.Append(text.Substring(len, 1));
                // The whole built string is pushed to the Text each step, so tags added earlier
                // stay in place.
                pText.text = sb.ToString();
                len++;
            }
            //1フレーム待機
            yield return null;
        }

        // The page is finished here, so the next ChangeTextSpeed call advances rather than
        // speeding up.
        textCount++;

        isTextWritting = false;
    }

}
