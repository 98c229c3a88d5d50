/*
 * Lists three coordinate axes, with X, Y and Z backed by 0, 1 and 2.
 */
using System;

[Serializable]
public enum ConstraintAxis : int
{
	X,
	Y,
	Z
}
