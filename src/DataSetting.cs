/*
 * Static fields hold game state that outlives any single instance: which buyer is current, whether
 * the money step is finished, and per-buyer dialogue flags. ResetBuyerShow clears all the flags
 * plus the buyer and money state. ResetForBack clears only the buyer id and money flag, leaving
 * the dialogue flags, IdDressValue and IsAtDressScreen as they are.
 */
using UnityEngine;

public class DataSetting : MonoBehaviour {
    public static bool IsFinishScreenMoney = false;//돈준 상황 결정 
    public static int IdBuyer = 0;
    public static int IdDressValue = 0;
    public static bool IsAtDressScreen = false;
    //담당캐릭터와 대화할 차례가 왔는지결정

    public static bool IsBuyer1Show = false;
    public static bool IsBuyer2Show = false;
    public static bool IsBuyer3Show = false;
    public static bool IsBuyer4Show = false;
    public static bool IsBuyer5_1Show = false;
    public static bool IsBuyer5_2Show = false;

    public static void ResetBuyerShow()//담당 캐릭터와 대화할 차례가 왔는지 초기화
    {
        IsBuyer1Show = false;
        IsBuyer2Show = false;
        IsBuyer3Show = false;
        IsBuyer4Show = false;
        IsBuyer5_1Show = false;
        IsBuyer5_2Show = false;
        IdBuyer = 0;
        IsFinishScreenMoney = false;
    }

    public static void ResetForBack()//돈주기화면 초기화 , 담당캐릭터도
    {
        IdBuyer = 0;
        IsFinishScreenMoney = false;
    }
	
}
