/*
 * An enemy with no added behaviour; it acts exactly as enemy.
 */
using UnityEngine;

public class flyingenemy : enemy {
}
