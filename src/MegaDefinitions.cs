/*
 * Enumerations for mesh-deformation settings, such as axes, falloff, colour channels,
 * interpolation, repeat modes, integrators and job kinds. MegaModContext bundles a modifier stack,
 * a bounding box, an offset and a game object into one value; as a struct it is copied on
 * assignment, while the modifier and game-object references inside it stay shared.
 */
using UnityEngine;

public enum MegaChannel		 { Red, Green, Blue, Alpha }

public enum MegaModChannel
{
	/// <summary>
	/// Each named channel is a distinct power of two, so channels combine with bitwise OR and are
	/// tested with AND. For example, Verts | Normals is 17. All is 32767, the fifteen low bits set,
	/// which covers every flag listed.
	/// </summary>
	None = 0,
	Verts = 1,
	UV = 2,
	UV1 = 4,
	UV2 = 8,
	Normals = 16,
	Tris = 32,
	Col = 64,
	Selection = 128,
	All = 32767
}

public enum MegaAxis				{ X, Y, Z }
public enum MegaFallOff				{ Gauss, Linear, Point }
public enum MegaEffectAxis			{ X, Y, XY }
public enum MegaWeightChannel		{ Red, Green, Blue, Alpha, None }
public enum MegaInterpMethod		{ None, Linear, Bez }

public enum MegaPaintMode { Add, Subtract, Set, Multiply }

public enum MegaLinkSrc
{
	Position,
	LocalPosition,
	Rotation,
	LocalRotation,
	Scale,
	DotRotation,
	Angle
}

public enum MegaRepeatMode { Loop, Clamp, PingPong }

public enum MeshShapeType { Fill, Tube, Line, Lathe }

public enum MegaJobType
{
	Modifier,
	FaceNormalCalc,
	VertexNormalCalc,
	FaceTangentCalc,
	VertexTangentCalc
}

public enum MegaBlendAnimMode			{ Replace, Additive }

public enum MegaNormType { Normals, Vertices, Average }

public enum MegaNormalMethod { Unity, Mega }

public struct MegaModContext
{
	public MegaModifiers	mod;
	public MegaBox3			bbox;
	public Vector3			Offset;
	public GameObject		go;
}

/// <summary>
/// 弹力
/// </summary>
public enum MegaRubberType
{
	Custom,
	SoftRubber,
	HardRubber,
	Jelly,
	SoftLatex
};

public enum MegaMeltMat
{
	Ice,
	Glass,
	Jelly,
	Plastic,
	Custom,
}

public enum MegaIntegrator
{
	Euler,
	Verlet,
	VerletTimeCorrected,
	MidPoint,
}
