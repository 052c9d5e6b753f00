/// <summary>
/// Shared enumerations for input source, player actions, unit states, distance ranges, facing
/// directions, attack strengths, enemy tactics and degeneration mode, plus a serializable product
/// description. Every member has an explicit numeric value, so stored or compared integers stay
/// stable if members are reordered.
/// </summary>
public enum INPUTTYPE {
	KEYBOARD = 0,
	JOYPAD = 5,
	TOUCHSCREEN = 10
}

public enum INPUTACTION {
	NONE = 0,
	PUNCH = 1,
	KICK = 2,
	JUMP = 3,
	DEFEND = 4,
	WEAPONATTACK = 5
}

public enum UNITSTATE {
	IDLE = 0,
    WALK = 1,
    JUMPING = 2,
    LAND = 3,
    JUMPKICK = 4,
    PUNCH = 5,
    KICK = 6,
    ATTACK = 7,
    DEFEND = 8,
    HIT = 9,
    DEATH = 10,
    THROW = 11,
    PICKUPITEM = 12,
    KNOCKDOWN = 13,
    KNOCKDOWNGROUNDED = 14,
    GROUNDPUNCH = 15, 
    GROUNDKICK = 16,
    GROUNDHIT = 17,
    STANDUP = 18,
    USEWEAPON = 19
}

public enum RANGE {
	ATTACKRANGE = 0,
	CLOSERANGE = 1,
	MIDRANGE = 2,
	FARRANGE = 3
}

public enum DIRECTION {
	/// <summary>
	/// Opposite directions are negatives of each other, so multiplying by -1 turns Right into Left
	/// or Up into Down.
	/// </summary>
	Right = -1,
	Left = 1,
	Up = 2,
	Down = -2
}

public enum AttackType {
	Default = 0,
	/// <summary>
	/// Attack strengths are spaced in steps of ten.
	/// </summary>
	SoftPunch = 10,
	MediumPunch = 20,
	KnockDown =30,
	SoftKick = 40,
	HardKick = 50,
	SpecialMove = 60,
	DeathBlow = 70
}

public enum ENEMYTACTIC {
	ENGAGE = 0,
	KEEPCLOSEDISTANCE = 1,
	KEEPMEDIUMDISTANCE = 2,
	KEEPFARDISTANCE = 3,
	STANDSTILL = 4
}

public enum DEGENERATETYPE {
	DEGENERATEONUSE = 0,
	DEGENERATEONHIT = 1
}

namespace Sdkbox
{
	/// <summary>
	/// Serializable so Unity can save the struct and show it in the inspector.
	/// </summary>
	[System.Serializable]
	public struct ProductDescription
	{
		public string name;
		public string id;
		public bool consumable;
	}
}
