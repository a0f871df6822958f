/*
 * Delegate types for callbacks that take nothing, an int, a bool or a GameObject.
 */
using UnityEngine;

public delegate void ED_Void();

public delegate void ED_Void_I(int value);

public delegate void ED_Void_B(bool value);

public delegate void ED_Void_Go(GameObject go);
