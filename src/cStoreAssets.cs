using Soomla.Store;

/// <summary>
/// The game's store catalogue: the courts, priced in unlocked characters, and the characters,
/// priced in the market. The game hands it to the store at start.
/// </summary>
public class cStoreAssets : IStoreAssets
{
	public static readonly VirtualCategory COURTS = new VirtualCategory("Courts");
	public static readonly VirtualCategory CHARACTERS = new VirtualCategory("Characters");

	public VirtualGood[] GetGoods()
	{
		return new VirtualGood[]
		{
			new VirtualGood("Hardwood", "court_hardwood", COURTS, 0),
			new VirtualGood("Concrete", "court_concrete", COURTS, 2),
			new VirtualGood("Green Asphalt", "court_green_asphalt", COURTS, 3),
			new VirtualGood("Blue Asphalt", "court_blue_asphalt", COURTS, 4),
			new VirtualGood("Ice", "court_ice", COURTS, 6),
			new VirtualGood("Red Rockets", "character_red_rockets", CHARACTERS, 0.99),
			new VirtualGood("Blue Comets", "character_blue_comets", CHARACTERS, 0.99),
			new VirtualGood("Green Giants", "character_green_giants", CHARACTERS, 0.99),
			new VirtualGood("Gold Stars", "character_gold_stars", CHARACTERS, 1.99),
			new VirtualGood("Purple Storm", "character_purple_storm", CHARACTERS, 1.99),
			new VirtualGood("Black Panthers", "character_black_panthers", CHARACTERS, 2.99),
		};
	}
}
