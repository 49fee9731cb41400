/*
 * Subclass of SingletonForScripts that adds no members of its own.
 */
using UnityEngine;

public class ObjectsResetManager : SingletonForScripts<ObjectsResetManager> {
}
