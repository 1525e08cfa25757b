/*
 * Twelve effect types numbered by declaration order, Vulcan 0 through LaserImpulse 11.
 */
using UnityEngine;

#region F3DFXType

public enum F3DFXType {
	
	Vulcan,
	SoloGun,
	Sniper,
	ShotGun,
	Seeker,
	RailGun,
	PlasmaGun,
	PlasmaBeam,
	PlasmaBeamHeavy,
	LightningGun,
	
	FlameRed,
	
	LaserImpulse,
	
}

#endregion
