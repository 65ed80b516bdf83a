/*
 * Holds the fixed data for one jet pack: sprite name, display name, description, coin cost, and
 * damage and speed factors. The constructor sets every field once, and only read-only properties
 * expose them.
 */
namespace NinjaJump{
	public class JetPackInfo
	{
		private string _name;
		private string _description;
		private string _spriteName;
		private int _cost;
		private float _damageFactor;
		private float _speedFactor;
		
		/// <summary>
		/// The parameter order puts spriteName before name, which differs from the field order.
		/// </summary>
		public JetPackInfo(string spriteName, string name, string description, int cost, float damageFactor, float speedFactor)
		{
			_spriteName = spriteName;
			_name = name;
			_description = description;
			_cost = cost;
			_damageFactor = damageFactor;
			_speedFactor = speedFactor;
		}
		
		public string SpriteName
		{
			get{return _spriteName;}
		}
		
		public string Name
		{
			get{return _name;}
		}
		
		public string Description
		{
			get{return _description;}
		}
		
		public int Cost
		{
			get{return _cost;}
		}
		
		public float DamageFactor
		{
			get{return _damageFactor;}
		}
		
		public float SpeedFactor
		{
			get{return _speedFactor;}
		}
	}
}
