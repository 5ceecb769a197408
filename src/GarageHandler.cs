/*
 * Runs the car garage screen. InitGarage restores the saved car choice, refreshes the display and
 * connects the in-app purchase service if needed. UI buttons call onBtnClick with a string tag to
 * buy, select, leave or preview a car. UpdateCars and Update do nothing unless PH.GarageStuff is
 * active in the hierarchy. Car numbers are 1-based, while the Cars and CarButtons arrays are
 * 0-based.
 */
using UnityEngine;
using UnityEngine.UI;
using IAPC.Android.Core;

public class GarageHandler : MonoBehaviour
{

    public GameObject[] Cars;
    public GameObject[] CarButtons;
    public GameObject BtnBuy;
    public GameObject BtnSelect;
    public GameObject gTitle;
    public PurchaseHandler PH;
    public GameObject txtAc;
    public GameObject txtMax;
    public GameObject txtSteering;
    /// <summary>
    /// 1-based car number, where car 1 is always treated as owned.
    /// </summary>
    [HideInInspector]
    public int iSelectedCar = 1;
    // Use this for initialization
    void Start()
    {

    }

    /// <summary>
    /// If PH.GarageStuff is not yet active in the hierarchy, the UpdateCars call here changes
    /// nothing on screen.
    /// </summary>
    public void InitGarage()
    {
        iSelectedCar = 1;
        if(PlayerPrefs.HasKey("iCurCar"))
        {
            iSelectedCar = PlayerPrefs.GetInt("iCurCar");
        }
        UpdateCars();
        if (!IAPCross.Instance.IsConnected)
        {
            // Registers the purchasable product ids car2 to car7, since car 1 needs no purchase.
            IAPCross.Instance.Connect(new string[]
            {
                "car2",
                "car3",
                "car4",
                "car5",
                "car6",
                "car7"
            }, "YOUR_LICENSE_PUBLIC_KEY");
        }

        // A missing "ads" key reads as an empty string, so the ad shows by default.
        if (PlayerPrefs.GetString("ads") != "false")
        {
            AdMediator.showInterstitial();
        }
    }

    public void onBtnClick(string sType)
    {
        if(sType=="BtnBuy")
        {
            PH.MakePurchase(iSelectedCar);
        }
        else if(sType=="BtnSelect")
        {
            // Saving before PH.setCar lets InitGarage restore this choice after a restart.
            PlayerPrefs.SetInt("iCurCar", iSelectedCar);
            PlayerPrefs.Save();
          
            PH.setCar(iSelectedCar);
            PH.GarageStuff.SetActive(false);
            PH.GarageCanvas.SetActive(false);
            PH.GameCanvas.SetActive(true);
            
            PH.GameCanvasFuel.SetActive(true);
        }
        else if (sType == "BtnBack")
        {
            PH.GarageStuff.SetActive(false);
            PH.GarageCanvas.SetActive(false);
            PH.GameCanvas.SetActive(true);
            
            PH.GameCanvasFuel.SetActive(true);
        }
        else if (sType.Contains("BtnCar"))
        {
            // Reads the single character after the six-letter prefix, so "BtnCar4" gives 4.
            iSelectedCar = int.Parse(sType.Substring(6,1));
            UpdateCars();
        }
    }

    public void UpdateCars()
    {
        // Skips all display work while the garage objects are hidden.
        if (!PH.GarageStuff.activeInHierarchy)
            return;

        for(int i=0; i<Cars.Length; i++)
        {
            if(i+1!=iSelectedCar)
            {
                Cars[i].SetActive(false);          
            }
            else
            {
                Cars[i].SetActive(true);
            }
        }

        for(int i=0; i<CarButtons.Length; i++)
        {
            // A car counts as owned when its TheCarPurchased_N key holds 1, and car 1 always
            // counts as owned; owned cars get an empty label, others "BUY".
            if ((PlayerPrefs.HasKey("TheCarPurchased_" + (i+1).ToString()) && PlayerPrefs.GetInt("TheCarPurchased_" + (i + 1).ToString())==1) || i+1==1)
            {
                CarButtons[i].transform.GetChild(0).GetComponent<Text>().text = "";
            }
            else
            {
                CarButtons[i].transform.GetChild(0).GetComponent<Text>().text = "BUY";
            }
        }

        if ((PlayerPrefs.HasKey("TheCarPurchased_" + iSelectedCar.ToString()) && PlayerPrefs.GetInt("TheCarPurchased_" + iSelectedCar.ToString()) == 1) || iSelectedCar == 1)
        {
            gTitle.GetComponent<Text>().text = "";
            BtnSelect.SetActive(true);
            BtnBuy.SetActive(false);
        }
        else
        {
            // The unlock distance scales with the car number, e.g. car 3 shows 420 miles.
            gTitle.GetComponent<Text>().text = "Drive " + (iSelectedCar * 140).ToString() + " miles to unlock this car or buy now!";
            BtnSelect.SetActive(false);
            BtnBuy.SetActive(true);
        }

        // The defaults of 1 remain for any car number outside 1 to 7.
        int iAc = 1;
        int iMax = 1;
        int iSteering = 1;

        if(iSelectedCar==1)
        {
            iAc = 10;
            iMax = 15;
            iSteering = 20;
        }
        else if (iSelectedCar==2)
        {
            iAc = 25;
            iMax = 20;
            iSteering = 20;
        }
        else if (iSelectedCar==3)
        {
            iAc = 30;
            iMax = 25;
            iSteering = 25;
        }
        else if (iSelectedCar==4)
        {
            iAc = 40;
            iMax = 40;
            iSteering = 50;
        }
        else if (iSelectedCar==5)
        {
            iAc = 50;
            iMax = 50;
            iSteering = 60;
        }
        else if (iSelectedCar==6)
        {
            iAc = 65;
            iMax = 70;
            iSteering = 75;
        }
        else if (iSelectedCar == 7)
        {
            iAc = 100;
            iMax = 100;
            iSteering = 100;
        }
        txtAc.GetComponent<Text>().text = "Acceleration: " + iAc;
        txtMax.GetComponent<Text>().text = "Max Speed: " + iMax;
        txtSteering.GetComponent<Text>().text = "Steering: " + iSteering;

    }

    // Update is called once per frame
    void Update()
    {
        if (!PH.GarageStuff.activeInHierarchy)
            return;

        // Converts the 1-based choice to an array index; the shown car turns 0.1 degrees about Y
        // each frame, so its spin speed depends on frame rate.
        GameObject gCur = Cars[iSelectedCar-1];
        if(gCur != null)
        {
            gCur.transform.Rotate(new Vector3(0, 0.1f, 0));
        }
    }
}
