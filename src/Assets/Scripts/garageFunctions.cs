using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class garageFunctions : MonoBehaviour
{
    [NonSerialized]
    public static bool unlocked;

    public virtual void nextCar()
    {
        int num = PlayerPrefs.GetInt("thisCar");
        if (num <= 10)
        {
            num++;
            PlayerPrefs.SetInt("thisCar", num);
        }
        checkCarStatus();
    }

    public virtual void prevCar()
    {
        int num = PlayerPrefs.GetInt("thisCar");
        if (num >= 1)
        {
            num--;
            PlayerPrefs.SetInt("thisCar", num);
        }
        checkCarStatus();
    }

    public virtual void selectCar()
    {
        bool flag = true;
        int num = PlayerPrefs.GetInt("thisCar");
        string str = PlayerPrefs.GetString("level");
        if ((unlocked == flag))
        {
            PlayerPrefs.SetInt("Car", num);
            garage.SwitchCars();
            Application.LoadLevel(str);
        }
        else
        {
            int num2 = PlayerPrefs.GetInt("Bank");
            if ((num2 >= garage.price))
            {
                num2 = (num2 - garage.price);
                PlayerPrefs.SetInt("Bank", num2);
                PlayerPrefs.SetInt("CarStatus" + num, 1);
                checkCarStatus();
            }
        }
    }

    public static void checkCarStatus()
    {
        bool flag = true;
        garage.SwitchCars();
        int num = PlayerPrefs.GetInt("thisCar");
        if ((RuntimeServices.EqualityOperator(PlayerPrefs.GetInt("CarStatus" + num), null)))
        {
            PlayerPrefs.SetInt("CarStatus" + num, 0);
        }
        if ((PlayerPrefs.GetInt("CarStatus" + num) == 1))
        {
            unlocked = true;
        }
        else
        {
            unlocked = false;
        }
        Text text = GameObject.Find("ChooseText").GetComponent<Text>();
        if ((unlocked == flag))
        {
            text.text = "Choose";
        }
        else
        {
            text.text = "Unlock " + garage.price + " $";
        }
    }
}
