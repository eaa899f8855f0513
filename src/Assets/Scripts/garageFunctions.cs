using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityEngine.UI;
using UnityScript.Lang;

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
                PlayerPrefs.SetInt(((IConvertible)(RuntimeServices.op_Addition("CarStatus", num))).ToString(), 1);
                checkCarStatus();
            }
        }
    }

    public static void checkCarStatus()
    {
        bool flag = true;
        garage.SwitchCars();
        int num = PlayerPrefs.GetInt("thisCar");
        if ((RuntimeServices.EqualityOperator(((int)(PlayerPrefs.GetInt(((IConvertible)(RuntimeServices.op_Addition("CarStatus", num))).ToString()))), null)))
        {
            PlayerPrefs.SetInt(((IConvertible)(RuntimeServices.op_Addition("CarStatus", num))).ToString(), 0);
        }
        if ((((int)(PlayerPrefs.GetInt(((IConvertible)(RuntimeServices.op_Addition("CarStatus", num))).ToString()))) == 1))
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
            text.text = ((IConvertible)(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Unlock ", garage.price), " $"))).ToString();
        }
    }
}
