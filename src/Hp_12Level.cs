/*
 * Health bar that drains one point per second from 65 and signals the Hp object's PlayMaker
 * machine when health reaches 20 and again at 0.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;

public class Hp_12Level : MonoBehaviour
{
    private int MaxHp = 65;//总血量
    private int NowHp = 65;//当前血量

    private Slider HpSlider;

    private PlayMakerFSM fsm;

    void Start()
    {
        HpSlider = gameObject.GetComponent<Slider>();
        fsm = GameObject.Find("Hp").GetComponent<PlayMakerFSM>();
        // The first tick comes after one second, so health reaches 20 on the 45th tick, 45 seconds
        // in.
        InvokeRepeating("Timer", 1, 1);
    }

    public void Timer()
    {
        NowHp--;
        HpSlider.value = NowHp;
        if(NowHp == 20)
        {
            fsm.Fsm.Event("20Hp");
        }
        if(NowHp == 0)
        {
            fsm.Fsm.Event("0Hp");
        }
    }

    public void DesHp()
    {
        gameObject.SetActive(false);
        NowHp = MaxHp;
    }
}
