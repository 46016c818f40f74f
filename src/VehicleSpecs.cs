/*
 * A plain serializable data class, not a component, holding three lists of four integers each, one
 * per named vehicle, all set in the constructor.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang;

[System.Serializable]
public class VehicleSpecs
{
    public UnityScript.Lang.Array debeSpecs_Array;
    public UnityScript.Lang.Array intelSpecs_Array;
    public UnityScript.Lang.Array redBaronSpecs_Array;

    public VehicleSpecs()
    {
        // The values are stored as boxed ints inside UnityScript Arrays.
        this.debeSpecs_Array = new UnityScript.Lang.Array(new object[] { 40, 50, 40, 40 });
        this.intelSpecs_Array = new UnityScript.Lang.Array(new object[] { 88, 50, 70, 67 });
        this.redBaronSpecs_Array = new UnityScript.Lang.Array(new object[] { 60, 70, 50, 80 });
    }
}
