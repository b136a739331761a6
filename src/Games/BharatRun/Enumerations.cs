/*
 * Enums for game state, building identity and hero state. All three are read as integers wherever
 * they are stored or compared, so their order and values matter.
 */
namespace Games.BharatRun
{
    public enum StatusGame
    {
        /// <summary>
        /// Implicit values run from menu = 0 to stop = 7, so inserting or reordering names shifts
        /// every later value and breaks any stored integer.
        /// </summary>
        menu, start, play, pause, flyScene, over, bonusEffect, stop
    }

    /// <summary>
    /// One value a building model; the building types (sizes) that CityData maps are
    /// e_BuildingType.
    /// </summary>
    public enum e_BuildingId
    {
        /// <summary>
        /// Explicit values have no gaps from 0, so BUILDING_n equals n and an id can be cast
        /// straight from an index.
        /// </summary>
        BUILDING_0 = 0,
        BUILDING_1 = 1,
        BUILDING_2 = 2,
        BUILDING_3 = 3,
        BUILDING_4 = 4,
        BUILDING_5 = 5,
        BUILDING_6 = 6,
        BUILDING_7 = 7,
        BUILDING_8 = 8,
        BUILDING_9 = 9,
        BUILDING_10 = 10,
        BUILDING_11 = 11,
        BUILDING_12 = 12,
        BUILDING_13 = 13,
        BUILDING_14 = 14,
        BUILDING_15 = 15,
        BUILDING_16 = 16,
        BUILDING_17 = 17,
        BUILDING_18 = 18,
        BUILDING_19 = 19,
        BUILDING_20 = 20,
        BUILDING_21 = 21,
        BUILDING_22 = 22,
        BUILDING_23 = 23,
        BUILDING_24 = 24,
        BUILDING_25 = 25,
        BUILDING_26 = 26,
        BUILDING_27 = 27,
        BUILDING_28 = 28,
        BUILDING_29 = 29,
        BUILDING_30 = 30,
        BUILDING_31 = 31,
        BUILDING_32 = 32,
        BUILDING_33 = 33,
        BUILDING_34 = 34,
        /// <summary>
        /// Skyscraper ids continue the numbering at 35, so SKYSCRAPE_n is n + 35. SKYSCRAPE_23 = 58
        /// makes 59 ids in all.
        /// </summary>
        SKYSCRAPE_0 = 35,
        SKYSCRAPE_1 = 36,
        SKYSCRAPE_2 = 37,
        SKYSCRAPE_3 = 38,
        SKYSCRAPE_4 = 39,
        SKYSCRAPE_5 = 40,
        SKYSCRAPE_6 = 41,
        SKYSCRAPE_7 = 42,
        SKYSCRAPE_8 = 43,
        SKYSCRAPE_9 = 44,
        SKYSCRAPE_10 = 45,
        SKYSCRAPE_11 = 46,
        SKYSCRAPE_12 = 47,
        SKYSCRAPE_13 = 48,
        SKYSCRAPE_14 = 49,
        SKYSCRAPE_15 = 50,
        SKYSCRAPE_16 = 51,
        SKYSCRAPE_17 = 52,
        SKYSCRAPE_18 = 53,
        SKYSCRAPE_19 = 54,
        SKYSCRAPE_20 = 55,
        SKYSCRAPE_21 = 56,
        SKYSCRAPE_22 = 57,
        SKYSCRAPE_23 = 58
    }

    public enum StatusHero
    {
        /// <summary>
        /// Implicit values run from idle = 0 to fallC = 9. Reordering names changes their integers.
        /// </summary>
        idle, run, jump, down, left, right, fall, fallA, fallB, fallC
    }
}
