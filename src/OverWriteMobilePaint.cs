/*
 * Adapts float slider values to MobilePaint's brush size and fill threshold through truncating
 * integer casts.
 */
using UnityEngine;
using ixbeZa;

public class OverWriteMobilePaint : MobilePaint
{
    
    public void SetBrushSizeFromSlide(float slideNumber)
    {
        SetBrushSize((int)slideNumber);
    }

    public void SetFloodfFillthresHold(float thresHold)
    {
        paintThreshold = (byte)thresHold;
    }
}
