/*
 * Shows one chosen object from each of five lists, ListMu to ListCamTay, using the matching static
 * id fields. Load runs at Start and is public, so it can be called again after the ids change. For
 * each list it activates the entry at the id and deactivates all the others.
 */
using UnityEngine;

public class ControllerSaveTrangPhuc : MonoBehaviour
{
    /// <summary>
    /// The ids are static, so every instance shares them and they survive scene loads. They start
    /// at 0, which selects the first entry of each list.
    /// </summary>
    public static int idMu;
    public static int idAo;
    public static int idVay;
    public static int idQuan;
    public static int idCamTay;

    public GameObject[] ListMu;
    public GameObject[] ListAo;
    public GameObject[] ListVay;
    public GameObject[] ListQuan;
    public GameObject[] ListCamTay;
    // Use this for initialization
    void Start()
    {
        Load();
    }

    public void Load()
    {

        // For example, with idMu 2 and four entries, index 2 is activated and indexes 0, 1 and 3
        // are deactivated.
        for (int i = 0; i < ListMu.Length; i++)
        {
            if (i == idMu)
            {
                ListMu[idMu].SetActive(true);
            }
            else
            {
                ListMu[i].SetActive(false);
            }
        }
        for (int i = 0; i < ListAo.Length; i++)
        {
            if (i == idAo)
            {
                ListAo[idAo].SetActive(true);
            }
            else
            {
                ListAo[i].SetActive(false);
            }
        }
        for (int i = 0; i < ListVay.Length; i++)
        {
            if (i == idVay)
            {
                ListVay[idVay].SetActive(true);
            }
            else
            {
                ListVay[i].SetActive(false);
            }
        }
        for (int i = 0; i < ListQuan.Length; i++)
        {
            if (i == idQuan)
            {
                ListQuan[idQuan].SetActive(true);
            }
            else
            {
                ListQuan[i].SetActive(false);
            }
        }
        for (int i = 0; i < ListCamTay.Length; i++)
        {
            if (i == idCamTay)
            {
                ListCamTay[idCamTay].SetActive(true);
            }
            else
            {
                ListCamTay[i].SetActive(false);
            }
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
