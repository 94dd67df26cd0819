/*
 * Holds sixteen float fields as one serializable value type with no logic of its own.
 */
using System;

/// <summary>
/// Serializable lets Unity store this struct inside serialized component fields.
/// </summary>
[Serializable]
public struct EQSTATE
{
    public float lf;

    public float f1p0;

    public float f1p1;

    public float f1p2;

    public float f1p3;

    public float hf;

    public float f2p0;

    public float f2p1;

    public float f2p2;

    public float f2p3;

    public float sdm1;

    public float sdm2;

    public float sdm3;

    public float lg;

    public float mg;

    public float hg;

    /// <summary>
    /// Copies each argument into the field of the same name. Since all sixteen are floats, swapping
    /// two arguments still compiles, so callers must keep this order.
    /// </summary>
    public EQSTATE(
        float lf,
        float f1p0,
        float f1p1,
        float f1p2,
        float f1p3,
        float hf,
        float f2p0,
        float f2p1,
        float f2p2,
        float f2p3,
        float sdm1,
        float sdm2,
        float sdm3,
        float lg,
        float mg,
        float hg
    )
    {
        this.lf   = lf;
        this.f1p0 = f1p0;
        this.f1p1 = f1p1;
        this.f1p2 = f1p2;
        this.f1p3 = f1p3;
        this.hf   = hf;
        this.f2p0 = f2p0;
        this.f2p1 = f2p1;
        this.f2p2 = f2p2;
        this.f2p3 = f2p3;
        this.sdm1 = sdm1;
        this.sdm2 = sdm2;
        this.sdm3 = sdm3;
        this.lg = lg;
        this.mg = mg;
        this.hg = hg;
    }
}
