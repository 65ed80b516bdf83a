/*
 * Replaces the placeholder pickup with a randomly chosen coin group and collects its coins by
 * distance each frame. OnStart picks one of six coin layouts and places it at the placeholder's
 * position under this platform. It then caches the coin transforms from the group's Coins
 * component. OnUpdate checks each coin against the ninja, and CollectCoin updates GameModel
 * counters, reports achievements and destroys the coin. OnStart must run before OnUpdate, because
 * the ninja reference and the coin array are both set there.
 */
using NinjaJump.UI.Game;
using NinjaJump.UI.Game.Units.Edison;
using UnityEngine;
using SyroLio.Core;
using NinjaJump.UI.Game.Backgrounds;

public class CoinPlatform : InteractivePlatform
{
    [SerializeField]
    private GameObject _pickUp;
    private int _coinsAmount;
    private NinjaController _ninjaController;
    private bool _collectedCoin;
    private Transform[] _coins;

    public override void OnNinjaCollision(NinjaController ninja)
    {
    }

    public override void OnStart()
    {
        _ninjaController = FindObjectOfType<NinjaController>();
        Vector3 position = _pickUp.transform.position;
        // Unity's integer Random.Range excludes the upper bound, so selector is 0 to 5.
        int selector = Random.Range(0, 6);
        GameObject pickupObj = GameFactory.CreateCoin(selector);
        // The coin count is the number of child objects in the created group.
        _coinsAmount = pickupObj.transform.childCount;
        Destroy(_pickUp);
        _pickUp = Instantiate(pickupObj, position, Quaternion.identity) as GameObject;
        _pickUp.transform.parent = transform;
        _coins = _pickUp.GetComponent<Coins>().CoinsTransforms;
    }

    public override void OnUpdate()
    {
        //simulating trigger
        for (int i = 0; i < _coins.Length; i++)
        {           
            // A destroyed coin compares equal to null under Unity's equality, so each coin is
            // collected once; the 6 unit radius stands in for a trigger collider.
            if (_coins[i] != null && (Vector3.Distance(_ninjaController.transform.position, _coins[i].transform.position) < 6f))
            {
                CollectCoin(i);
            }
        }

    }

    private void CollectCoin(int coinN)
    {
        _ninjaController.GameController.AudioController.PlayPointAdded();        
        GameModel.CollectedCoins++;        
        GameModel.CollectedAnObject = true;
        // Adds this run's coins to the amount from GameModel.GetCoinsAmount; e.g. 9995 plus 6
        // collected gives 10001, which passes the 10000 threshold.
        int totalCoins = GameModel.CollectedCoins + GameModel.GetCoinsAmount(); 
        if(totalCoins > 10000)
        {
            GameCenter.ReportAchievementRichMan();
        }
        GameCenter.ReportAchievementMoneyDuringGame(GameModel.CollectedCoins);
        Destroy(_coins[coinN].gameObject);
    }
}
