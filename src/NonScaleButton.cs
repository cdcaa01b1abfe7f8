/*
 * Subclasses MButton without adding any members or overrides.
 */
using UnityEngine;
using DG.Tweening;

public class NonScaleButton : MButton {

}
