/*
 * Runs the vehicle selection screen. One model from GOList is shown at a time, and its index is
 * saved as "truckNo" in PlayerPrefs, where the gameplay scripts read it. Arrow keys or
 * ShowNext/ShowPrevious cycle the models with wraparound. Each frame, Update reads the saved index
 * and the purchase flags to set the bar, the price text and whether Buy or Next is offered. buy()
 * spends "PocketMoney" and writes the flag, so the next frame's Update swaps the buttons.
 */
using UnityEngine;
using UnityEngine.UI;

public class VehicleSelection : MonoBehaviour {
public GameObject[] GOList;
    private int _currentID;
public TextMesh pricetruck;
public TextMesh BuyMsg;
    public Transform GOLocationSpot;
    public float score1;
    public GameObject buy_btn, next_btn;
public  int priceYellow=500, priceorange=700, count;
    public TextMesh money;
public Image bar;
float money1;
    private void Start () {
        // Reset so the screen always opens on the first, free model, which matches ShowID(0)
        // below.
        PlayerPrefs.SetInt("truckNo", 0);
        if (GOLocationSpot == null)
        {
            GOLocationSpot = transform;
        }
        foreach (GameObject go in GOList)
        {
            go.transform.position = GOLocationSpot.position;
            // All models share one spot and start hidden, and ShowID then reveals one.
            go.active = false;
        }
        ShowID(0);
	}
    public void ButtonBack()
    {
        Application.LoadLevel("Main");
    }
    public void buy()
    {
        score1 = GameDialogs.Score;
        // Index 1 counts as bought when "TruckBuyStatus1" is 1, and index 2 when "TruckBuyStatus2"
        // is 2. Money is deducted only when the balance covers the price: 600 buys index 1,
        // leaving 100, but not index 2.
        if (PlayerPrefs.GetInt("truckNo") == 1 && PlayerPrefs.GetInt("TruckBuyStatus1") != 1)
        {
            Debug.Log(PlayerPrefs.GetInt("PocketMoney"));
            if (PlayerPrefs.GetInt("PocketMoney") >= priceYellow)
            {
                Debug.Log("select yellow truck");
                PlayerPrefs.SetInt("TruckBuyStatus1", 1);
                PlayerPrefs.SetInt("PocketMoney", PlayerPrefs.GetInt("PocketMoney") - priceYellow);
                buy_btn.SetActive(false);
                next_btn.SetActive(true);
            }
            else
            {
                BuyMsg.text = "You can not buy this car";
            }

        }

        else if (PlayerPrefs.GetInt("truckNo") == 2 && PlayerPrefs.GetInt("TruckBuyStatus2") != 2)
        {

            if (PlayerPrefs.GetInt("PocketMoney") >= priceorange)
            {
                Debug.Log("select orange truck");
                PlayerPrefs.SetInt("PocketMoney", PlayerPrefs.GetInt("PocketMoney") - priceorange);
                PlayerPrefs.SetInt("TruckBuyStatus2", 2);
                buy_btn.SetActive(false);
                next_btn.SetActive(true);

            }

            else
            {
                BuyMsg.text = "You can not buy this Car";
            }
        }

    }

    public void ButtonNext()
    {

        Application.LoadLevel("LevelSelection");
    }
    void Update()
    {
        if (PlayerPrefs.GetInt("truckNo") == 0)
        {
            bar.fillAmount = 0.5f;
        }
        if (PlayerPrefs.GetInt("truckNo") == 1)
        {
            bar.fillAmount = 0.7f;
        }
        if (PlayerPrefs.GetInt("truckNo") == 2)
        {
            bar.fillAmount = 0.99f;
        }
        if (Input.GetKeyDown(KeyCode.RightArrow))
        {
            ShowNext();
        }
        if (Input.GetKeyDown(KeyCode.LeftArrow))
        {
            ShowPrevious();
        }
        // Buy is offered only for an unbought paid model. Index 0 and bought models fall through
        // to Next, and only that branch refreshes the money text.
        if (PlayerPrefs.GetInt("truckNo") == 1 && PlayerPrefs.GetInt("TruckBuyStatus1") != 1)
        {
            buy_btn.SetActive(true);
            next_btn.SetActive(false);
            pricetruck.text = "$500";
        }
        else if (PlayerPrefs.GetInt("truckNo") == 2 && PlayerPrefs.GetInt("TruckBuyStatus2") != 2)
        {
            buy_btn.SetActive(true);
            next_btn.SetActive(false);
            pricetruck.text = "$700";
        }
        else
        {
            buy_btn.SetActive(false);
            next_btn.SetActive(true);
            pricetruck.text =  "$0";
            BuyMsg.text = string.Empty;
            money1 = PlayerPrefs.GetInt("PocketMoney");
            money.text = "Earned Money = $" + money1.ToString();
            
        }
    }

    public void ShowNext()
    {
        ShowID(_currentID + 1);
    }

    public void ShowPrevious()
    {
        ShowID(_currentID - 1);
    }

    private void ShowID(int ID)
    {
        // Wraps around: with three models, Next from index 2 gives 3, which becomes 0, and
        // Previous from 0 gives -1, which becomes 2.
        if (ID == GOList.Length)
        {
            ID = 0;
        }
        else if (ID <= -1)
        {
            ID = GOList.Length - 1;
        }
        GOList[_currentID].active=false;
        _currentID = ID;
        GOList[_currentID].active=true;
        PlayerPrefs.SetInt("truckNo", _currentID);

    }
}
