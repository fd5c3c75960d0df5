/*
 * Shows the current page number, 1 to 15, with digit sprites, plus a pair of two-digit numbers for
 * that page: page n shows 2n-1 on cardNum1 and 2n on cardNum2. Pages 1 to 9 use the single image
 * num1, while pages 10 to 15 hide it and show tens and units on num2 and num3. addNum and cutNum
 * move one page and call refreshNum, which rewrites the sprites from a per-page switch. TKnextPage
 * calls these in step with TKpanelRefresh, whose s-numbers follow the same 2n-1 and 2n pairing.
 */
using UnityEngine;
using UnityEngine.UI;

public class TKnumCount : MonoBehaviour
{
    //当前页码
    private int nowPageNum;
    //大于9时使用
    //大于9时的数字image
    public Image num1, num2, num3;
    //pageCount数字
    public Image cardNum1_1, cardNum1_2, cardNum2_1, cardNum2_2;
    //0-9数字图片
    public Sprite[] numbers;
    /// <summary>
    /// The card sprites set here for page 1 (01 and 02) are written again by the refreshNum call at
    /// the end, so case 1 there is what decides them.
    /// </summary>
    void Start()
    {
        //初始化数值
        nowPageNum = 1;
        // num2 and num3 stay hidden until the page passes 9.
        num2.enabled = false;
        num3.enabled = false;

        cardNum1_1.sprite = numbers[0];
        cardNum1_2.sprite = numbers[1];

        cardNum2_1.sprite = numbers[0];
        cardNum2_2.sprite = numbers[2];
        refreshNum();
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void addNum()
    {
        // Caps the page at 15; at the cap the call does nothing and no refresh happens.
        if (nowPageNum < 15)
        {
            nowPageNum ++;
            refreshNum();
        }
    }
    public void cutNum()
    {
        // Keeps the page at 1 or above; a turn back from page 1 is ignored.
        if (nowPageNum >1)
        {
            nowPageNum -= 1;
            refreshNum();
        }
    }
    /// <summary>
    /// Indexes numbers by digit, so it must hold sprites for 0 to 9 in order. A page outside 1 to
    /// 15 matches no case and leaves every sprite as it was, which the bounds in addNum and cutNum
    /// prevent.
    /// </summary>
    private void refreshNum()
    {
        //小于9
        if (nowPageNum <= 9)
        {
            num1.enabled = true;
            num2.enabled = false;
            num3.enabled = false;
            switch (nowPageNum)
            {
                // Each case sets num1 to the page digit and the card pairs to 2n-1 and 2n as two
                // digits, zero-padded below 10.
                case 1:
                    num1.sprite = numbers[1];
                    cardNum1_1.sprite = numbers[0];
                    cardNum1_2.sprite = numbers[1];
                    cardNum2_1.sprite = numbers[0];
                    cardNum2_2.sprite = numbers[2];
                    break;
                case 2:
                    num1.sprite = numbers[2];
                    cardNum1_1.sprite = numbers[0];
                    cardNum1_2.sprite = numbers[3];
                    cardNum2_1.sprite = numbers[0];
                    cardNum2_2.sprite = numbers[4];
                    break;
                case 3:
                    num1.sprite = numbers[3];
                    cardNum1_1.sprite = numbers[0];
                    cardNum1_2.sprite = numbers[5];
                    cardNum2_1.sprite = numbers[0];
                    cardNum2_2.sprite = numbers[6];
                    break;
                case 4:
                    num1.sprite = numbers[4];
                    cardNum1_1.sprite = numbers[0];
                    cardNum1_2.sprite = numbers[7];
                    cardNum2_1.sprite = numbers[0];
                    cardNum2_2.sprite = numbers[8];
                    break;
                // Page 5 is where cardNum2 first needs a real tens digit: 2×5 = 10, so it shows 1
                // and 0 while cardNum1 shows 09.
                case 5:
                    num1.sprite = numbers[5];
                    cardNum1_1.sprite = numbers[0];
                    cardNum1_2.sprite = numbers[9];
                    cardNum2_1.sprite = numbers[1];
                    cardNum2_2.sprite = numbers[0];
                    break;
                case 6:
                    num1.sprite = numbers[6];
                    cardNum1_1.sprite = numbers[1];
                    cardNum1_2.sprite = numbers[1];
                    cardNum2_1.sprite = numbers[1];
                    cardNum2_2.sprite = numbers[2];
                    break;
                case 7:
                    num1.sprite = numbers[7];
                    cardNum1_1.sprite = numbers[1];
                    cardNum1_2.sprite = numbers[3];
                    cardNum2_1.sprite = numbers[1];
                    cardNum2_2.sprite = numbers[4];
                    break;
                case 8:
                    num1.sprite = numbers[8];
                    cardNum1_1.sprite = numbers[1];
                    cardNum1_2.sprite = numbers[5];
                    cardNum2_1.sprite = numbers[1];
                    cardNum2_2.sprite = numbers[6];
                    break;
                case 9:
                    num1.sprite = numbers[9];
                    cardNum1_1.sprite = numbers[1];
                    cardNum1_2.sprite = numbers[7];
                    cardNum2_1.sprite = numbers[1];
                    cardNum2_2.sprite = numbers[8];
                    break;
            }
        }
        //大于9
        else
        {
            // From page 10 the single digit image is swapped for the two-digit pair.
            num1.enabled = false;
            num2.enabled = true;
            num3.enabled = true;
            switch (nowPageNum)
            {
                // Page 10: num2 and num3 show 1 and 0, and the cards show 19 and 20.
                case 10:
                    num2.sprite = numbers[1];
                    num3.sprite = numbers[0];
                    cardNum1_1.sprite = numbers[1];
                    cardNum1_2.sprite = numbers[9];
                    cardNum2_1.sprite = numbers[2];
                    cardNum2_2.sprite = numbers[0];                   
                    break;
                case 11:
                    //大于9时的数字image
                    num2.sprite = numbers[1];
                    num3.sprite = numbers[1];
                    //card的数字
                    cardNum1_1.sprite = numbers[2];
                    cardNum1_2.sprite = numbers[1];
                    cardNum2_1.sprite = numbers[2];
                    cardNum2_2.sprite = numbers[2];
                    break;
                case 12:
                    num2.sprite = numbers[1];
                    num3.sprite = numbers[2];
                    cardNum1_1.sprite = numbers[2];
                    cardNum1_2.sprite = numbers[3];
                    cardNum2_1.sprite = numbers[2];
                    cardNum2_2.sprite = numbers[4];
                    break;
                case 13:
                    num2.sprite = numbers[1];
                    num3.sprite = numbers[3];
                    cardNum1_1.sprite = numbers[2];
                    cardNum1_2.sprite = numbers[5];
                    cardNum2_1.sprite = numbers[2];
                    cardNum2_2.sprite = numbers[6];
                    // Page 13 resets num3's scale to one; since pages move one step at a time,
                    // going from 14 or 15 down to 12 or lower always passes here first.
                    num3.rectTransform.localScale = Vector3.one;
                    break;
                case 14:
                    num2.sprite = numbers[1];
                    num3.sprite = numbers[4];
                    cardNum1_1.sprite = numbers[2];
                    cardNum1_2.sprite = numbers[7];
                    cardNum2_1.sprite = numbers[2];
                    cardNum2_2.sprite = numbers[8];
                    // Only pages 14 and 15 enlarge num3, to 1.2 and 1.15.
                    num3.rectTransform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
                    break;
                case 15:
                    num2.sprite = numbers[1];
                    num3.sprite = numbers[5];
                    cardNum1_1.sprite = numbers[2];
                    cardNum1_2.sprite = numbers[9];
                    // Page 15 is the last: the cards show 29 and 30.
                    cardNum2_1.sprite = numbers[3];
                    cardNum2_2.sprite = numbers[0];
                    num3.rectTransform.localScale = new Vector3(1.15f, 1.15f, 1.15f);
                    break;
            }


        }
    }
}
