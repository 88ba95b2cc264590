/*
 * Floats a text label up 0.01 units each frame and deactivates it after about one second, which
 * lets a pool reuse it. SetGoldText restarts the timer.
 */
using UnityEngine;
using UnityEngine.UI;

public class GoldTextObject : MonoBehaviour
{
    private float timer;

    public void SetGoldText(string text)
    {
        GetComponent<Text>().text = text;
        timer = 0f;
    }

    // 少しずつ上がり、約1秒で消える(プールに戻る)
    void Update()
    {
        transform.position = new Vector3(transform.position.x, transform.position.y + 0.01f, transform.position.z);
        timer += Time.deltaTime;
        if (timer >= 1f)
        {
            gameObject.SetActive(false);
        }
    }
}
