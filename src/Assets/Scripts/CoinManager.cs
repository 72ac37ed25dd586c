/*
 * Shows the coin count as text and opens or closes the buy-coin panel with its backdrop; game time
 * is paused while the panel is open and resumes at 1 on close.
 */
using UnityEngine;
using UnityEngine.UI;

public class CoinManager : MonoBehaviour
{

    public Text txtCoin;
    public Image imgCoinPanel;

    public Image imgBack;

    public void SetCoin(int coin)
    {
        txtCoin.text = coin.ToString();
    }

    public void ShowBuyCoinPanel()
    {        
        Time.timeScale = 0;
        imgCoinPanel.gameObject.SetActive(true);
        imgBack.gameObject.SetActive(true);
    }

    public void CloseBuyCoinPanel()
    {        
        imgCoinPanel.gameObject.SetActive(false);
        imgBack.gameObject.SetActive(false);
        Time.timeScale = 1;
    }
}
