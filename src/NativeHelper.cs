/*
 * Gathers the static lookups and wrappers the mod uses to classify weapons, peds and vehicles and
 * to call game natives. Fixed weapon and model hash lists are rebuilt as new List<long> objects on
 * every call. The ALL_ methods join the smaller lists, and the predicates test membership in those
 * lists or in relationship groups. The random cop model pickers draw from the city lists only. The
 * remaining one-line methods pass their arguments to Function.Call with a fixed native hash and
 * cast any result to the method's return type; the class holds no state.
 */
namespace RealLifeMod
{
	using System;
	using System.Collections.Generic;
	using GTA;
	using GTA.Native;
	using GTA.Math;
	using System.Windows.Forms;
	using System.Linq;

	// Helping functions..
	public static class NativeHelper
	{
		/// <summary>
		/// Each list method builds a new list on every call, so a caller may add or remove items
		/// without affecting later calls. Values are stored as long so that unsigned 32-bit hashes
		/// above int.MaxValue fit. StunGun is counted both here and in FIREARMS_LIST.
		/// </summary>
		public static List<long> PISTOLS_LIST () { return new List<long>() { (long)WeaponHash.APPistol, (long)WeaponHash.CombatPistol, (long)WeaponHash.Pistol, (long)WeaponHash.Pistol50, (long)WeaponHash.SNSPistol, (long)WeaponHash.StunGun, (long)WeaponHash.VintagePistol }; }
		/// <summary>
		/// Membership here is what __WEAPON_IS_FIREARM and __PED_IS_ARMED with checkFirearm set
		/// treat as a firearm. Thrown items such as Grenade appear only in EXPLOSIVES_LIST, so they
		/// test false.
		/// </summary>
		public static List<long> FIREARMS_LIST () {
			return new List<long>() {
				(long) WeaponHash.AdvancedRifle,	(long) WeaponHash.APPistol,	(long) WeaponHash.AssaultRifle,	(long) WeaponHash.AssaultShotgun,
				(long) WeaponHash.AssaultSMG,		(long) WeaponHash.BullpupRifle,	(long) WeaponHash.BullpupShotgun,	(long) WeaponHash.CarbineRifle,
				(long) WeaponHash.CombatMG,	(long) WeaponHash.CombatPDW,	(long) WeaponHash.CombatPistol,	(long) WeaponHash.GrenadeLauncher,
				(long) WeaponHash.GrenadeLauncherSmoke, (long) WeaponHash.Gusenberg,	(long) WeaponHash.HeavyPistol,	(long) WeaponHash.HeavyShotgun,
				(long) WeaponHash.HeavySniper, (long) WeaponHash.HomingLauncher,		(long) WeaponHash.MarksmanRifle,		(long) WeaponHash.MG,
				(long) WeaponHash.MicroSMG, (long) WeaponHash.Minigun, (long) WeaponHash.Musket, (long) WeaponHash.Pistol,
				(long) WeaponHash.Pistol50, (long) WeaponHash.PumpShotgun, (long) WeaponHash.Railgun, (long) WeaponHash.RPG,
				(long) WeaponHash.SawnOffShotgun, (long) WeaponHash.SMG,	(long) WeaponHash.SniperRifle,		(long) WeaponHash.SNSPistol,
				(long) WeaponHash.SpecialCarbine, (long) WeaponHash.StunGun,		(long) WeaponHash.VintagePistol,
			};
		}
		/// <summary>
		/// BZGas and Firework appear both here and in EXPLOSIVES_LIST, so one weapon can match more
		/// than one category; Unarmed is included as well.
		/// </summary>
		public static List<long> NON_FIREARMS_LIST () {
			return new List<long>() { (long) WeaponHash.Bat, (long) WeaponHash.BZGas, (long) WeaponHash.Crowbar, (long) WeaponHash.Dagger, (long) WeaponHash.FireExtinguisher,  (long) WeaponHash.Firework,
				(long) WeaponHash.GolfClub,	(long) WeaponHash.Hammer,	(long) WeaponHash.Hatchet,	(long) WeaponHash.Knife,
				(long) WeaponHash.Nightstick,	(long) WeaponHash.PetrolCan,		(long) WeaponHash.Snowball, (long) WeaponHash.Unarmed};
		}
		public static List<long> EXPLOSIVES_LIST () { return new List<long>() { (long) WeaponHash.BZGas, (long) WeaponHash.Firework, (long) WeaponHash.Grenade, (long) WeaponHash.Molotov, (long) WeaponHash.ProximityMine,
				(long) WeaponHash.SmokeGrenade,	(long) WeaponHash.StickyBomb,
			};
		}
		/// <summary>
		/// Only this list feeds __GET_RANDOM_PED_COP_MODEL, so sheriff, special and army models are
		/// never picked there.
		/// </summary>
		public static List<long> CITY_POLICE_PED_MODELS_LIST () {
			return new List<long>() {
				(long) PedHash.Cop01SMY, (long) PedHash.Cop01SFY
			};
		}

		public static List<long> COUNTRY_POLICE_PED_MODELS_LIST () {
			return new List<long>() {
				(long) PedHash.Sheriff01SMY, (long) PedHash.Sheriff01SFY
			};
		}

		public static List<long> SPECIAL_POLICE_PED_MODELS_LIST () {
			// Mixes PedHash members with model hashes written as plain numbers, all widened to
			// long.
			return new List<long>() {
				3988550982, 653289389, (long) PedHash.SWAT01SMY
			};
		}

		public static List<long> ARMY_PED_MODELS_LIST () {
			return new List<long>() {
				(long) PedHash.Marine01SMM, (long) PedHash.Marine01SMY,	(long) PedHash.Marine02SMM, 1490458366,1925237458
			};
		}

		/// <summary>
		/// Joins the four ped lists in the order city, country, special, army, without removing
		/// duplicates. Army models count here even though __PED_IS_POLICE_FORCE checks only the COP
		/// relationship group.
		/// </summary>
		public static List<long> ALL_POLICE_PED_MODELS_LIST() {
			List<long> list = new List<long>();
			list.AddRange(CITY_POLICE_PED_MODELS_LIST().ToArray());
			list.AddRange(COUNTRY_POLICE_PED_MODELS_LIST().ToArray());
			list.AddRange(SPECIAL_POLICE_PED_MODELS_LIST().ToArray());
			list.AddRange(ARMY_PED_MODELS_LIST().ToArray()); return list;
		}

		public static List<long> CITY_POLICE_VEHICLE_MODELS_LIST () {
			return new List<long>() {
				(long) VehicleHash.Police, (long) VehicleHash.Police2, (long) VehicleHash.Police3, (long) VehicleHash.Police4
			};
		}

		public static List<long> COUNTRY_POLICE_VEHICLE_MODELS_LIST () {
			return new List<long>() {
				2758042359,2515846680, 4260343491
			};
		}

		public static List<long> WINTER_POLICE_VEHICLE_MODELS_LIST () {
			return new List<long>() {
				456714581
			};
		}

		/// <summary>
		/// Joins the vehicle lists in the order city, country, winter; this combined list is the
		/// one __VEHICLE_IS_POLICE_FORCE searches.
		/// </summary>
		public static List<long> ALL_POLICE_VEHICLE_MODELS_LIST() {
			List<long> list = new List<long>();
			list.AddRange(CITY_POLICE_VEHICLE_MODELS_LIST().ToArray());
			list.AddRange(COUNTRY_POLICE_VEHICLE_MODELS_LIST().ToArray());
			list.AddRange(WINTER_POLICE_VEHICLE_MODELS_LIST().ToArray()); return list;
		}

		/// <summary>
		/// The style natives run first, then the text entry, then the draw call, which renders with
		/// the settings made just before it. With the defaults the text is white, fully opaque, at
		/// scale 0.5 with center 0. Font is passed as its int value.
		/// </summary>
		public static void __PRINT_TEXT_ON_SCREEN( string text, float x, float y, Fonts font, float scale = 0.5f, int center = 0, int r = 255, int g = 255, int b = 255, int a = 255 ) {
			Function.Call( (Hash) 0x66E0276CC5F6B9DA, (int) font );
			// The same scale is passed twice, so width and height scale together.
			Function.Call( (Hash) 0x07C837F9A01C34C9, scale, scale );
			Function.Call( (Hash) 0xBE6B23FFA53FB442, r, g, b, a);//R,G,B,A
			Function.Call( (Hash) 0x63145D9C883A1A70, (float) 0, (float) 1 );
			Function.Call( (Hash) 0xC02F4DBFB51D988B, center );/// Center text
			
			Function.Call( (Hash) 0x465C84BC39F1C351, 0, 0, 0, 0, 10);//shadow
			Function.Call( (Hash) 0x441603240D202FA6, 1, 0, 0, 0, 50);//edge
			
			// Starts the entry with the "STRING" format and adds the caller's text as its
			// component; these calls sit between the style calls above and the draw call below.
			Function.Call ((Hash)0x25FBB336DF1804CB, "STRING"); Function.Call((Hash)0x6C188BE134E074AA, text);//Entry

			// Display text on screen

			Function.Call( (Hash) 0xCD015E5BB0D96A57, (float) x, (float) y); //End and draw text
			
		}

		
		/// <summary>
		/// Maps the ped's relationship group hash to a reaction; any group not listed, including
		/// groups added later, falls through to IGNORE. The ARREST groups include COP, the
		/// same group __PED_IS_POLICE_FORCE tests, so changing one without the other makes the two
		/// disagree.
		/// </summary>
		public static PedReactions __GET_PED_REACTION( Ped ped ) {
			// RelationshipGroup is an int; casting it to the enum lets the switch match named
			// group hashes, and an int with no enum member simply reaches default.
			switch ( (RelationshipGroupHash) ped.RelationshipGroup ) {
				case RelationshipGroupHash.COP:
				case RelationshipGroupHash.ARMY:
						return PedReactions.ARREST;
				case RelationshipGroupHash.MEDIC:
				case RelationshipGroupHash.FIREMAN:
				case RelationshipGroupHash.CIVMALE:
						return PedReactions.SCARED;
				case RelationshipGroupHash.HATES_PLAYER:
				case RelationshipGroupHash.PRIVATE_SECURITY:
				case RelationshipGroupHash.AGGRESSIVE_INVESTIGATE:
				case RelationshipGroupHash.SECURITY_GUARD:
						return PedReactions.ATTACK;
				case RelationshipGroupHash.AMBIENT_GANG_LOST:
				case RelationshipGroupHash.AMBIENT_GANG_SALVA:
				case RelationshipGroupHash.AMBIENT_GANG_HILLBILLY:
				case RelationshipGroupHash.AMBIENT_GANG_BALLAS:
				case RelationshipGroupHash.AMBIENT_GANG_MEXICAN:
				case RelationshipGroupHash.AMBIENT_GANG_FAMILY:
				case RelationshipGroupHash.AMBIENT_GANG_WEICHENG:
				case RelationshipGroupHash.AMBIENT_GANG_CULT:
				case RelationshipGroupHash.AMBIENT_GANG_MARABUNTE:
						return PedReactions.PISSED;
				case RelationshipGroupHash.CIVFEMALE:
						return PedReactions.PANIC;
				default:
						return PedReactions.IGNORE;
			}
		}

		public static Model __GET_RANDOM_PED_COP_MODEL () {
			
			List<long> models = NativeHelper.CITY_POLICE_PED_MODELS_LIST();
			// Seeds a new Random from milliseconds since midnight, at most 86,400,000, which fits
			// in an int. Two calls within the same millisecond get the same seed and therefore the
			// same pick.
			Random r = new Random( (int) System.DateTime.Now.TimeOfDay.TotalMilliseconds );
			int COUNT = models.Count();
			// Next(0, COUNT) excludes COUNT, so with the two city ped models num is 0 or 1, always
			// a valid index.
			int num = r.Next(0, COUNT);
			long item = models.ToArray()[num];
			// The unchecked cast keeps the low 32 bits of the long, so a hash above int.MaxValue
			// becomes the negative int with the same bits, the form Model takes.
			return new Model( (int) item );
		}


		/// <summary>
		/// Mirrors the ped picker over the four city police vehicle models, so num ranges from 0 to
		/// 3; it shares the same seeding behaviour.
		/// </summary>
		public static Model __GET_RANDOM_VEHICLE_COP_MODEL () {
			List<long> models = NativeHelper.CITY_POLICE_VEHICLE_MODELS_LIST();
			Random r = new Random( (int) System.DateTime.Now.TimeOfDay.TotalMilliseconds );
			int COUNT = models.Count();
			int num = r.Next(0, COUNT);
			long item = models.ToArray()[num];
			return new Model( (int) item );
		}

		public static bool __WEAPON_IS_FIREARM ( WeaponHash weaponHash ) {
			if ( NativeHelper.FIREARMS_LIST().Contains( (long) weaponHash) ) return true;
			return false;
		}

		/// <summary>
		/// Returns true when ped2 is strictly closer than distance to ped1 and ped1 either faces
		/// ped2 within the fov angle or is headtracking it. Failing both checks gives false.
		/// </summary>
		public static bool __IS_PED_IN_PED_FOV ( Ped ped1, Ped ped2, float distance, float fov ) {
			if (
					(IS_PED_FACING_PED( ped1, ped2, fov ) && ped1.Position.DistanceTo(ped2.Position) < distance) ||
					(IS_PED_HEADTRACKING_PED( ped1, ped2 ) && ped1.Position.DistanceTo(ped2.Position) < distance)
			   ) { return true; }
			return false;
		}

		/// <summary>
		/// Returns false when no current weapon is present or it is Unarmed. With checkFirearm the
		/// weapon must also be in FIREARMS_LIST; for example, a held Knife gives true by default
		/// but false when checkFirearm is set.
		/// </summary>
		public static bool __PED_IS_ARMED( Ped ped, bool checkFirearm = false ) {
			if ( ped.Weapons.Current.IsPresent && ped.Weapons.Current.Hash != WeaponHash.Unarmed ) {
				if ( checkFirearm ) { if ( NativeHelper.FIREARMS_LIST().Contains( (long) ped.Weapons.Current.Hash ) ) return true; }
				else { return true; }
			}
			return false;	
		}
		
		/// <summary>
		/// Only the COP relationship group counts here, so an ARMY-group ped is not police, even
		/// though __GET_PED_REACTION gives both groups ARREST.
		/// </summary>
		public static bool __PED_IS_POLICE_FORCE(Ped ped) {
			if ( ped.RelationshipGroup == (int) RelationshipGroupHash.COP ) {
				return true;
			}
			return false;
		}

		/// <summary>
		/// Scans peds for any COP-group ped within distance of ped, with the bound inclusive. An
		/// empty array gives false. If ped itself is in the array and in the COP group, it matches
		/// at distance 0.
		/// </summary>
		public static bool __IS_COP_PED_IN_AREA( float distance, Ped ped, Ped[] peds ) {
			foreach ( Ped _ped in peds ) { if ( ped.Position.DistanceTo(_ped.Position) <= distance && __PED_IS_POLICE_FORCE(_ped) ) return true; }
			return false;
		}

		public static bool __VEHICLE_IS_POLICE_FORCE ( Vehicle vehicle ) {
			// Model.Hash is a signed int; read as uint it gives the unsigned hash the lists hold.
			if ( NativeHelper.ALL_POLICE_VEHICLE_MODELS_LIST().Contains( (uint) vehicle.Model.Hash ) ) {
				return true;
			}
			return false;
		}

		/// <summary>
		/// Treats speed as metres per second: 0.277778 m/s is 1 km/h, so 10 m/s becomes about 36
		/// km/h.
		/// </summary>
		public static float __GET_SPEED_AS_KMH( float speed ) { return speed / 0.277778f; }
		/// <summary>
		/// 0.44704 m/s is 1 mph, so 10 m/s becomes about 22.37 mph.
		/// </summary>
		public static float __GET_SPEED_AS_MPH( float speed ) { return speed / 0.44704f; }
		
		/// <summary>
		/// Each wrapper from here on passes its arguments unchanged to its native hash with no
		/// checks of its own; typed results come back through Function.Call&lt;T&gt;.
		/// </summary>
		public static Ped GET_PLAYER_PED ( GTA.Player player ) { return Function.Call<Ped>( (Hash) 0x43A66C31C68491C0, player ); }
		public static Ped GET_PLAYER_PED_SCRIPT_INDEX ( GTA.Player player ) { return Function.Call<Ped>( (Hash) 0x50FAC3A3E030A6E1, player ); }
		public static void SET_PLAYER_MODEL ( GTA.Player player, PedHash model ) { Function.Call( (Hash) 0x00A1CADD00108836, player, new Model(model) ); }
		public static void CHANGE_PLAYER_PED ( GTA.Player player, Ped ped, bool p2, bool p3 ) { Function.Call( (Hash) 0x048189FAC643DEEE, player, ped, p2, p3 ); }
		public static void SET_POLICE_IGNORE_PLAYER( GTA.Player player, bool toggle ) { Function.Call( (Hash) 0x32C62AA929C2DA6A, player, toggle ); }
		public static void SET_PLAYER_CONTROL( GTA.Player player, bool toggle, int possiblyFlags ) { Function.Call( (Hash) 0x8D32347D6D4C40A2, player, toggle, possiblyFlags ); }
		public static bool IS_SPECIAL_ABILITY_ACTIVE( GTA.Player player ) { return Function.Call<bool>( (Hash) 0x3E5F7FC85D854E15, player ); }
		public static int GET_TIME_SINCE_PLAYER_HIT_VEHICLE( GTA.Player player ) { return Function.Call<int>( (Hash) 0x5D35ECF3A81A0EE0, player ); }
		public static int GET_TIME_SINCE_PLAYER_DROVE_ON_PAVEMENT( GTA.Player player ) { return Function.Call<int>( (Hash) 0xD559D2BE9E37853B, player ); }
		public static int GET_TIME_SINCE_PLAYER_DROVE_AGAINST_TRAFFIC( GTA.Player player ) { return Function.Call<int>( (Hash) 0xDB89591E290D9182, player ); }
		/// <summary>
		/// Passes a fixed third argument of 17 that callers cannot change; the _IN_FRONT variant
		/// below takes only the two entities.
		/// </summary>
		public static bool HAS_ENTITY_CLEAR_LOS_TO_ENTITY( Entity entity1, Entity entity2 ) { return Function.Call<bool>( (Hash) 0xFCDFF7B72D23A1AC, entity1, entity2, 17 ); }
		public static bool HAS_ENTITY_CLEAR_LOS_TO_ENTITY_IN_FRONT( Entity entity1, Entity entity2 ) { return Function.Call<bool>( (Hash) 0x0267D00AF114F17A, entity1, entity2 ); }
		public static int GET_PED_TYPE( Ped ped ) { return Function.Call<int>( (Hash) 0xFF059E1E4C01E63C, ped ); }
		public static bool IS_PED_AIMING_FROM_COVER( Ped ped ) { return Function.Call<bool>( (Hash) 0x3998B1276A3300E5, ped ); }
		public static bool IS_PED_FACING_PED( Ped ped1, Ped ped2, float angle ) { return Function.Call<bool>( (Hash) 0xD71649DB0A545AA3, ped1, ped2, angle ); }
		public static bool IS_PED_HEADTRACKING_PED( Ped ped1, Ped ped2 ) { return Function.Call<bool>( (Hash) 0x5CD3CB88A7F8850D, ped1, ped2 ); }
		public static bool IS_PED_USING_ACTION_MODE( Ped ped ) { return Function.Call<bool>( (Hash) 0x00E73468D085F745, ped ); }
		/// <summary>
		/// Both overloads call the same native; this one unpacks the two corner vectors into six
		/// floats.
		/// </summary>
		public static bool IS_COP_PED_IN_AREA_3D( Vector3 topLeft, Vector3 bottomRight ) { return Function.Call<bool>( (Hash) 0x16EC4839969F9F5E, topLeft.X, topLeft.Y, topLeft.Z, bottomRight.X, bottomRight.Y, bottomRight.Z ); }
		public static bool IS_COP_PED_IN_AREA_3D( float topLeftX, float topLeftY, float topLeftZ, float bottomRightX, float bottomRightY, float bottomRightZ ) { return Function.Call<bool>( (Hash) 0x16EC4839969F9F5E, topLeftX, topLeftY, topLeftZ, bottomRightX, bottomRightY, bottomRightZ ); }
		public static void SET_PED_AS_COP( Ped ped, bool toggle ) { Function.Call( (Hash) 0xBB03C38DD3FB7FFD, ped, toggle ); }
		public static void SET_PED_KEEP_TASK( Ped ped, bool toggle ) { Function.Call( (Hash) 0x971D38760FBC02EF, ped, toggle ); }
		public static bool DOES_GROUP_EXIST( int groupId ) { return Function.Call<bool>( (Hash) 0x7C6B0C22F9F40BBE, groupId ); }
		public static void SET_CREATE_RANDOM_COPS( bool toggle ) { Function.Call( (Hash) 0x102E68B2024D536D, toggle ); }
		public static bool IS_PED_GETTING_INTO_A_VEHICLE( Ped ped ) { return Function.Call<bool>( (Hash) 0xBB062B2B5722478E, ped ); }
		public static bool IS_PED_TRYING_TO_ENTER_A_LOCKED_VEHICLE( Ped ped ) { return Function.Call<bool>( (Hash) 0x44D28D5DDFE5F68C, ped ); }
		public static Vehicle GET_VEHICLE_PED_IS_USING( Ped ped ) { return Function.Call<Vehicle>( (Hash) 0x6094AD011A2EA87D, ped ); }
		public static bool IS_PLAYER_BEING_ARRESTED( GTA.Player player, bool atArresting ) { return Function.Call<bool>( (Hash) 0x388A47C51ABDAC8E, player, atArresting ); }
		public static void SET_ENABLE_HANDCUFFS( Ped ped, bool toggle ) { Function.Call( (Hash) 0xDF1AF8B5D56542FA, ped, toggle ); }
		public static void SET_ENABLE_BOUND_ANKLES( Ped ped, bool toggle ) { Function.Call( (Hash) 0xC52E0F855C58FC2E, ped, toggle ); }
		public static int GET_PED_ALERTNESS( Ped ped ) { return Function.Call<int>( (Hash) 0xF6AA118530443FD2, ped ); }
		public static void SET_PED_ALERTNESS( Ped ped, int value ) { Function.Call( (Hash) 0xDBA71115ED9941A6, ped, value ); }
		public static bool IS_PED_RUNNING_MOBILE_PHONE_TASK( Ped ped ) { return Function.Call<bool>( (Hash) 0x2AFE52F782F25775, ped ); }
		public static bool IS_PED_RUNNING_RAGDOLL_TASK( Ped ped ) { return Function.Call<bool>( (Hash) 0xE3B6097CC25AA69E, ped ); }
		public static void SET_GROUP_FORMATION( int groupId, int formationType ) { Function.Call( (Hash) 0xCE2F5FC3AF7E8C1E, groupId, formationType ); }
		public static int GET_PED_RELATIONSHIP_GROUP_HASH( Ped ped ) { return Function.Call<int>( (Hash) 0x7DBDD04862D95F04, ped ); }
		/// <summary>
		/// The native's int result is cast straight to Relationship, so a value with no matching
		/// enum member comes through as a bare number.
		/// </summary>
		public static Relationship GET_RELATIONSHIP_BETWEEN_PEDS( Ped ped1, Ped ped2 ) { return (Relationship) Function.Call<int>( (Hash) 0xEBA5AD3A0EAF7121, ped1, ped2 ); }
		public static Relationship GET_RELATIONSHIP_BETWEEN_GROUPS( int group1, int group2 ) { return (Relationship) Function.Call<int>( (Hash) 0x9E6B70061662AE5C, group1, group2 ); }
		public static void SET_PED_NEVER_LEAVES_GROUP( Ped ped, bool toggle ) { Function.Call( (Hash) 0x3DBFC55D5C9BB447, ped, toggle ); }
		public static void SET_VEHICLE_DOORS_LOCKED_FOR_PLAYER( Vehicle vehicle, GTA.Player player, bool doorLockStatus ) { Function.Call( (Hash) 0x517AAF684BB50CD1, vehicle, player, doorLockStatus); }
		public static void SET_VEHICLE_DOORS_LOCKED_FOR_ALL_PLAYERS( Vehicle vehicle, bool doorLockStatus ) { Function.Call( (Hash) 0xA2F80B8D040727CC, vehicle, doorLockStatus); }
		public static bool GET_VEHICLE_DOORS_LOCKED_FOR_PLAYER( Vehicle vehicle, GTA.Player player ) { return Function.Call<bool>( (Hash) 0xF6AF6CB341349015, vehicle, player ); }
		public static void SET_TIME_SCALE( float timescale ) { Function.Call( (Hash) 0x1D408577D440E81E, timescale ); }
		public static bool GET_MISSION_FLAG() { return Function.Call<bool>( (Hash) 0xA33CDCCDA663159E ); }
		public static void SET_MISSION_FLAG( bool toggle ) { Function.Call( (Hash) 0xC4301E5121A0ED73, toggle ); }
		/// <summary>
		/// The native receives the enum member's name from ToString, so renaming a Weather member
		/// changes the string sent; the other weather setters below do the same.
		/// </summary>
		public static void SET_WEATHER_TYPE_PERSIST( Weather weatherType ) { Function.Call( (Hash) 0x704983DF373B198F, weatherType.ToString() ); }
		public static void SET_WEATHER_TYPE_NOW_PERSIST( Weather weatherType ) { Function.Call( (Hash) 0xED712CA327900C8A, weatherType.ToString() ); }
		public static void _SET_WEATHER_TYPE_OVER_TIME( Weather weatherType, float time ) { Function.Call( (Hash) 0xFB5045B7C42B75BF, weatherType.ToString(), time ); }
		public static void SET_RANDOM_WEATHER_TYPE() { Function.Call( (Hash) 0x8B05F884CF7E8020 ); }
		public static void CLEAR_WEATHER_TYPE_PERSIST() { Function.Call( (Hash) 0xCCC39339BEF76CF5 ); }
		public static int GET_GAME_TIMER() { return Function.Call<int>( (Hash) 0x9CD27B0045628463 ); }
		public static float GET_FRAME_TIME() { return Function.Call<float>( (Hash) 0x15C40837039FFAF7 ); }
		public static int GET_FRAME_COUNT() { return Function.Call<int>( (Hash) 0xFC8202EFC642E6F2 ); }
		/// <summary>
		/// The hash comes back as a signed int, so keys whose hash has the top bit set yield
		/// negative values.
		/// </summary>
		public static int GET_HASH_KEY( string key ) { return Function.Call<int>( (Hash) 0xD24D37CC275948CC, key ); }
		public static void DO_AUTO_SAVE() { Function.Call( (Hash) 0x50EEAAD86232EE55 ); }
		public static bool IS_AUTO_SAVE_IN_PROGRESS() { return Function.Call<bool>((Hash) 0x69240733738C19A0); }
		public static void SET_FAKE_WANTED_LEVEL( int wantedLevel ) { Function.Call( (Hash) 0x1454F2448DE30163, wantedLevel ); }
		public static bool IS_MINIGAME_IN_PROGRESS() { return Function.Call<bool>((Hash) 0x2B4A15E44DE0F478); }
		/// <summary>
		/// Dead peds are skipped without any call, and the native receives ped.Handle rather than
		/// the Ped object.
		/// </summary>
		public static void _PLAY_AMBIENT_SPEECH1( Ped ped, string speechName, string speechParam ) { if ( ped.IsAlive ) Function.Call( (Hash) 0x8E04FEDD28D42462, ped.Handle, speechName, speechParam); }
		/// <summary>
		/// Only the Hours, Minutes and Seconds components are sent, so a TimeSpan of 1 day, 2 hours
		/// and 30 minutes sets the clock to 02:30:00.
		/// </summary>
		public static void SET_CLOCK_TIME( TimeSpan time ) { Function.Call( (Hash) 0x47C3B5848C3E45D8, time.Hours, time.Minutes, time.Seconds ); }
		/// <summary>
		/// The arguments go in day, month, year order rather than the order DateTime's constructor
		/// uses.
		/// </summary>
		public static void SET_CLOCK_DATE( DateTime date ) { Function.Call( (Hash) 0xB096419DF0D06CE7, date.Day, date.Month, date.Year ); }
		public static void PAUSE_CLOCK( bool toggle ) { Function.Call( (Hash) 0x4055E40BD2DBEC1D, toggle ); }
		/// <summary>
		/// Sends the player's handle, the control's int value and a fixed true; the disable variant
		/// below has the same argument shape.
		/// </summary>
		public static void ENABLE_CONTROL_ACTION( GTA.Player player, GTA.Control control ) { Function.Call( (Hash) 0x351220255D64C155, player.Handle, (int) control, true ); }
		public static void DISABLE_CONTROL_ACTION( GTA.Player player, GTA.Control control ) { Function.Call( (Hash) 0xFE99B66D079CF6BC, player.Handle, (int) control, true ); }
		public static void ENABLE_ALL_CONTROL_ACTIONS( GTA.Player player ) { Function.Call( (Hash) 0xA5FFE9B05F199DE7, player.Handle ); }
		public static void DISABLE_ALL_CONTROL_ACTIONS( GTA.Player player ) { Function.Call( (Hash) 0x5F4B6931816E599B, player.Handle ); }
	}
}
