/*
 * Declares mydelegate, a parameterless void delegate type at global scope.
 */
using UnityEngine;

public delegate void mydelegate();
