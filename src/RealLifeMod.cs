/*
 * Declares the enums shared across the mod's systems: text fonts, pedestrian reaction kinds,
 * relationship group hashes, settings categories and speed units. They hold no logic, so their
 * numeric values matter only where other code casts them to or from numbers.
 */
namespace RealLifeMod
{
    /// <summary>
    /// Only two members, with explicit values 0 and 7, so casting any other int to Fonts yields an
    /// unnamed value.
    /// </summary>
    public enum Fonts
    {
        ARIAL = 0,
        GTA = 7
    }

    public enum PedReactions
    {
        SCARED = 0,
        PISSED = 1,
        PANIC = 2,
        ARREST = 3,
        ATTACK = 4,
        IGNORE = 5
    };

    /// <summary>
    /// Every member has an explicit int value, some negative; casting to uint keeps the same 32
    /// bits, so a value read as unsigned elsewhere still matches.
    /// </summary>
    public enum RelationshipGroupHash
    { 
        PLAYER = 1862763509,
        CIVMALE = 45677184,
        CIVFEMALE = 1191392768,
        COP = -1533126372,
        SECURITY_GUARD = -183807561,
        PRIVATE_SECURITY = -1467815081,
        FIREMAN = -64182425,
        GANG_1 = 1126561930,
        GANG_2 = 299800060,
        GANG_9 = -1916596797,
        GANG_10 = 230631217,
        AMBIENT_GANG_LOST = -1865950624,
        AMBIENT_GANG_MEXICAN = 296331235,
        AMBIENT_GANG_FAMILY = 1166638144,
        AMBIENT_GANG_BALLAS = -1033021910,
        AMBIENT_GANG_MARABUNTE = 2037579709,
        AMBIENT_GANG_CULT = 2017343592,
        AMBIENT_GANG_SALVA = -1821475077,
        AMBIENT_GANG_WEICHENG = 1782292358,
        AMBIENT_GANG_HILLBILLY = -1285976420,
        DEALER = -2104069826,
        HATES_PLAYER = -2065892691,
        HEN = -1072679431,
        WILD_ANIMAL = 2078959127,
        SHARK = 580191176,
        COUGAR = -837599880,
        NO_RELATIONSHIP = -86095805,
        SPECIAL = -640645303,
        MISSION2 = -2143285144,
        MISSION3 = 1227432503,
        MISSION4 = 1531823744,
        MISSION5 = 654990842,
        MISSION6 = 959218238,
        MISSION7 = 38769797,
        MISSION8 = 348830075,
        ARMY = -472287501,
        GUARD_DOG = 1378588234,
        AGGRESSIVE_INVESTIGATE = -347613984,
        MEDIC = -1337836896
    }

    /// <summary>
    /// Values are implicit, 0 for General_Settings up to 7 for System_Time in declaration order, so
    /// reordering members changes their numbers.
    /// </summary>
    public enum SettingCategories
    {
        General_Settings,
        System_Arrest,
        System_Felony,
        System_Police,
        System_Reaction,
        System_Reflexe,
        System_Reputation,
        System_Time,
    }

    public enum SpeedType
    {
        KMH,
        MPH
    }
}
