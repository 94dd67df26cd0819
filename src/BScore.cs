[System.Serializable()]
public class BScore : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Place value this instance shows; every branch compares it with 1, 10, 100 and so on up to
    /// 10000000, and a value matching none of them leaves Sco at its previous value (0 on a fresh
    /// instance), so the generic roll code then works toward that.
    /// </summary>
    public int val = new int();
    /// <summary>
    /// Source selector tested together with Bmenu.TestSc in Start and Update: 0 follows the
    /// Bmenu.Scor* fields, 1 the Bmenu.Crono* fields, 2 the Tir.MMulti* or Tir.Multi* fields and 3
    /// the Bmenu.ScorGam* fields.
    /// </summary>
    public int System = new int();
    /// <summary>
    /// Load stage for the roll sequences: 0 means start and target have not been read yet, 1 means
    /// they were read (in the AnimF 1 phase for System 0, in the final phase for System 3), 2 means
    /// the System 0 bonus count-down was loaded. Apart from those loads, only the replay reset in
    /// Update writes it, setting it back to 0.
    /// </summary>
    private float Scor = new float();
    /// <summary>
    /// Target that Sc moves toward; most sources store the digit times 10, so a digit of 7 gives
    /// 70, which the Sc / 100 snap rule turns into an offset of 0.7. The System 0 path for TestSc 0
    /// and 2 copies Bmenu.Scor* unscaled instead.
    /// </summary>
    private float Sco = new float();
    /// <summary>
    /// Value currently shown. Whenever it is snapped, the texture offset is set to Sc / 100, and
    /// the rolling steps move the offset by one hundredth of the rolled value's change (0.5 per
    /// second against 50, or 1 against 100), so offset and value keep the same scale during a roll.
    /// </summary>
    private float Sc;
    /// <summary>
    /// Two-state flag shared by the score tint timer, the low-Crono blink and the alarm blink; each
    /// of them reads and flips it, so when two are active on one instance they shift each other's
    /// phase.
    /// </summary>
    private int x;
    /// <summary>
    /// Green and blue level for System 0 tints, set to 1 minus the tint strength over a per-place
    /// divisor; in the low-Crono blink it also serves as the length in seconds of the full-colour
    /// phase, shrinking by 0.04 per cycle.
    /// </summary>
    private float y;
    /// <summary>
    /// Time.fixedTime deadline for either the end of the one-second score tint or the next toggle
    /// of the low-Crono blink.
    /// </summary>
    private float Tps = new float();
    /// <summary>
    /// Time.fixedTime deadline for the next 0.2-second toggle of the alarm blink, kept apart from
    /// Tps so the alarm does not move the tint or chrono-blink deadlines.
    /// </summary>
    private float TpsA = new float();
    /// <summary>
    /// Direction latch for the two-way rolls: 1 while counting up, -1 while counting down, 0 when
    /// settled. It keeps the overshoot frame of one direction from starting a roll in the other.
    /// </summary>
    private int Val = new int();
    /// <summary>
    /// Pending tint strength copied from Bmenu.ScoreColor; once it exceeds 10 it is applied and
    /// reset to 0 in the same frame.
    /// </summary>
    private float ScoreColorCoup = new float();
    /// <summary>
    /// Last Bmenu.ScoreColorNum seen. A tint request is detected by a change in this counter rather
    /// than in the colour value, so the same strength sent twice still tints twice.
    /// </summary>
    private int ScoreColorNumOld = new int();
    /// <summary>
    /// Frame delta cached at the top of Update; every roll step multiplies by it, so roll speeds
    /// are per second rather than per frame.
    /// </summary>
    private float TDeltaT = new float();
    /// <summary>
    /// Stage of the System 3 sequence: 0 before the first snap, 1 after the snap at 0.1 per ScorGam
    /// unit, 2 once the final roll has landed, which closes the final-roll branch.
    /// </summary>
    private int unefois = new int();
    /// <summary>
    /// Set by the one-time TestSc 1 snap and by nothing else, not even the replay reset, so that
    /// snap runs once for the life of the component.
    /// </summary>
    private int fois = new int();
    
    /// <summary>
    /// Starts y at 1, so the first restore after a tint uses full green and blue and the first
    /// full-colour phase of the low-Crono blink lasts one second.
    /// </summary>
    public BScore() {
        this.y = 1f;
    }
    
    /// <summary>
    /// Seeds Sc, and for most places the texture offset, from fixed presets chosen by System, val
    /// and Bmenu.TestSc. The offsets it writes equal the fractional part of Sc / 100: 1700 gives
    /// 17.0 and offset 0, 170 gives 1.7 and offset 0.7, 10 gives 0.1. Only System 0 and 1 are
    /// seeded; other systems start with Sc at 0.
    /// </summary>
    public virtual void Start()
    {
        if (System == 1)
        {
            // With Bmenu.TestSc 0 the chrono digits start at 2000, 200 or 20; only the hundreds
            // place moves its offset, to 0.2, which is 20 / 100.
            if (Bmenu.TestSc == 0)
            {
                if (val == 1)
                {
                    Sc = 2000;
                }
                
                if (val == 10)
                {
                    Sc = 200;
                }
                
                if (val == 100)
                {
                    Sc = 20;
                    float offsetX = 0.2f;
                    UnityEngine.Vector2 offset;
                    offset = this.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset;
                    offset.x = offsetX;
                    this.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset = offset;
                }
            }
            
            // For Bmenu.TestSc 2 the start grows with Bmenu.Niv. With Niv 2 the units get 4000,
            // the tens 400 with offset 1.0 and the hundreds 40 with offset 0.4; the tens offset
            // 0.5 * Niv differs from Sc / 100 = 3 + 0.5 * Niv by exactly 3.
            if (Bmenu.TestSc == 2)
            {
                if (val == 1)
                {
                    Sc = 3000 + (500 * Bmenu.Niv);
                }
                
                if (val == 10)
                {
                    Sc = 300 + (50 * Bmenu.Niv);
                    float offsetX = 0 + (0.5f * Bmenu.Niv);
                    UnityEngine.Vector2 offset;
                    offset = this.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset;
                    offset.x = offsetX;
                    this.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset = offset;
                }
                
                if (val == 100)
                {
                    Sc = 30 + (5 * Bmenu.Niv);
                    float offsetX = 0.3f + (0.05f * Bmenu.Niv);
                    UnityEngine.Vector2 offset;
                    offset = this.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset;
                    offset.x = offsetX;
                    this.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset = offset;
                }
            }
        }
        
        // TestSc 3 uses one preset, 1700, 170 and 10, for both score and chrono digits; Update
        // writes the same values again whenever Tir.EtatPlayer or Tir.EtatAdv reaches 2.
        if ((((System == 0)) || ((System == 1))))
        {
            if ((Bmenu.TestSc == 3))
            {
                if ((val == 1))
                {
                    Sc = 1700;
                    float offsetX = 0;
                    UnityEngine.Vector2 offset;
                    offset = this.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset;
                    offset.x = offsetX;
                    this.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset = offset;
                }
                
                if ((val == 10))
                {
                    Sc = 170;
                    float offsetX = 0.7f;
                    UnityEngine.Vector2 offset;
                    offset = this.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset;
                    offset.x = offsetX;
                    this.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset = offset;
                }
                
                if ((val == 100))
                {
                    Sc = 10;
                    float offsetX = 0.1f;
                    UnityEngine.Vector2 offset;
                    offset = this.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset;
                    offset.x = offsetX;
                    this.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset = offset;
                }
            }
        }
    }
    
    /// <summary>
    /// Runs its blocks in a fixed order each frame: replay reset, the TestSc 0/2 upward roll and
    /// tint, the TestSc 0/2/3 chrono, score and alarm handling, the one-time snaps, the TestSc 1
    /// AnimF 1 rolls, and the final-phase rolls. Later blocks can overwrite the colour or offset
    /// that earlier ones set in the same frame, so reordering blocks changes what is shown.
    /// </summary>
    public virtual void Update()
    {
        // Read once, so every step in this frame uses the same delta.
        TDeltaT = UnityEngine.Time.deltaTime;
        // On a TestSc 3 replay request unefois, x, Tps, TpsA, Val, Scor, Sco and Sc are zeroed and
        // y goes back to 1. fois, the tint bookkeeping, the material offset and the colour are
        // left as they are, so the digit keeps its last position until a later block moves it.
        if (((Bmenu.TestSc == 3) 
                    && (Bmenu.RePlay == 2)))
        {
            unefois = 0;
            x = 0;
            y = 1f;
            Tps = 0;
            TpsA = 0;
            Val = 0;
            Scor = 0;
            Sco = 0;
            Sc = 0;
        }
        
        // For TestSc 0 and 2 these digits only roll upward: the increment runs while Sc is below
        // Sco, and an overshoot or a lowered target is snapped in the same frame.
        if (((Bmenu.TestSc == 0) 
                    || (Bmenu.TestSc == 2)))
        {
            if ((Bmenu.ScoreColorNum != ScoreColorNumOld))
            {
                ScoreColorNumOld = Bmenu.ScoreColorNum;
                ScoreColorCoup = Bmenu.ScoreColor;
            }
            
            // System 0 targets come straight from Bmenu.Scor* without the times-10 scaling used
            // elsewhere, so the snap offset is the raw value over 100.
            if ((System == 0))
            {
                if ((val == 1))
                {
                    Sco = Bmenu.ScorUni;
                }
                
                if ((val == 10))
                {
                    Sco = Bmenu.ScorDix;
                }
                
                if ((val == 100))
                {
                    Sco = Bmenu.ScorCent;
                }
                
                if ((val == 1000))
                {
                    Sco = Bmenu.ScorMille;
                }
                
                if ((val == 10000))
                {
                    Sco = Bmenu.ScorDixMil;
                }
                
                if ((val == 100000))
                {
                    Sco = Bmenu.ScorCentMil;
                }
                
                if ((val == 1000000))
                {
                    Sco = Bmenu.ScorMilMil;
                }
                
                // Rolls at 50 per second with the offset at 0.5 per second, the same 1/100 ratio
                // as the snap. Example with 0.02 s frames: Sc 20 toward Sco 30 gains 1, and the
                // offset 0.01, per frame and lands after about ten frames.
                if ((Sc < Sco))
                {
                    float offsetX = (this.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset.x + (0.5f * TDeltaT));
                    UnityEngine.Vector2 offset;
                    offset = this.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset;
                    offset.x = offsetX;
                    this.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset = offset;
                    Sc = (Sc + (50 * TDeltaT));
                }
                
                // Catches the frame where the roll passes the target, or a target that dropped
                // below Sc, and pins Sc and the offset to the target so float steps do not build
                // up.
                if ((Sc > Sco))
                {
                    Sc = Sco;
                    float offsetX = (Sc / 100);
                    UnityEngine.Vector2 offset;
                    offset = this.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset;
                    offset.x = offsetX;
                    this.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset = offset;
                }
                
                // Tint thresholds double with each place (10, 20, 40 up to 640) and are nested, so
                // a place is tinted only when the strength clears its own threshold and every
                // smaller one. The divisor doubles too: a strength of 50 gives the units 1 -
                // 50/100 = 0.5, the tens 0.75 and the hundreds 0.875, while the thousands are
                // untouched.
                if ((ScoreColorCoup > 10))
                {
                    // Tps is set one second ahead and x raised so the restore check below returns
                    // green and blue to 1 after that second. y falls below 0 once the strength
                    // exceeds the divisor; 150 on the units gives -0.5.
                    if ((val == 1))
                    {
                        Tps = (UnityEngine.Time.fixedTime + 1);
                        x = 1;
                        y = (1 - (ScoreColorCoup / 100));
                        float green = y;
                        UnityEngine.Color greenColor;
                        greenColor = this.GetComponent<UnityEngine.Renderer>().material.color;
                        greenColor.g = green;
                        this.GetComponent<UnityEngine.Renderer>().material.color = greenColor;
                        float blue = y;
                        UnityEngine.Color blueColor;
                        blueColor = this.GetComponent<UnityEngine.Renderer>().material.color;
                        blueColor.b = blue;
                        this.GetComponent<UnityEngine.Renderer>().material.color = blueColor;
                    }
                    
                    if ((ScoreColorCoup > 20))
                    {
                        if ((val == 10))
                        {
                            Tps = (UnityEngine.Time.fixedTime + 1);
                            x = 1;
                            y = (1 - (ScoreColorCoup / 200));
                            float green = y;
                            UnityEngine.Color greenColor;
                            greenColor = this.GetComponent<UnityEngine.Renderer>().material.color;
                            greenColor.g = green;
                            this.GetComponent<UnityEngine.Renderer>().material.color = greenColor;
                            float blue = y;
                            UnityEngine.Color blueColor;
                            blueColor = this.GetComponent<UnityEngine.Renderer>().material.color;
                            blueColor.b = blue;
                            this.GetComponent<UnityEngine.Renderer>().material.color = blueColor;
                        }
                        
                        if ((ScoreColorCoup > 40))
                        {
                            if ((val == 100))
                            {
                                Tps = (UnityEngine.Time.fixedTime + 1);
                                x = 1;
                                y = (1 - (ScoreColorCoup / 400));
                                float green = y;
                                UnityEngine.Color greenColor;
                                greenColor = this.GetComponent<UnityEngine.Renderer>().material.color;
                                greenColor.g = green;
                                this.GetComponent<UnityEngine.Renderer>().material.color = greenColor;
                                float blue = y;
                                UnityEngine.Color blueColor;
                                blueColor = this.GetComponent<UnityEngine.Renderer>().material.color;
                                blueColor.b = blue;
                                this.GetComponent<UnityEngine.Renderer>().material.color = blueColor;
                            }
                            
                            if ((ScoreColorCoup > 80))
                            {
                                if ((val == 1000))
                                {
                                    Tps = (UnityEngine.Time.fixedTime + 1);
                                    x = 1;
                                    y = (1 - (ScoreColorCoup / 800));
                                    float green = y;
                                    UnityEngine.Color greenColor;
                                    greenColor = this.GetComponent<UnityEngine.Renderer>().material.color;
                                    greenColor.g = green;
                                    this.GetComponent<UnityEngine.Renderer>().material.color = greenColor;
                                    float blue = y;
                                    UnityEngine.Color blueColor;
                                    blueColor = this.GetComponent<UnityEngine.Renderer>().material.color;
                                    blueColor.b = blue;
                                    this.GetComponent<UnityEngine.Renderer>().material.color = blueColor;
                                }
                                
                                if ((ScoreColorCoup > 160))
                                {
                                    if ((val == 10000))
                                    {
                                        Tps = (UnityEngine.Time.fixedTime + 1);
                                        x = 1;
                                        y = (1 - (ScoreColorCoup / 1600));
                                        float green = y;
                                        UnityEngine.Color greenColor;
                                        greenColor = this.GetComponent<UnityEngine.Renderer>().material.color;
                                        greenColor.g = green;
                                        this.GetComponent<UnityEngine.Renderer>().material.color = greenColor;
                                        float blue = y;
                                        UnityEngine.Color blueColor;
                                        blueColor = this.GetComponent<UnityEngine.Renderer>().material.color;
                                        blueColor.b = blue;
                                        this.GetComponent<UnityEngine.Renderer>().material.color = blueColor;
                                    }
                                    
                                    if ((ScoreColorCoup > 320))
                                    {
                                        if ((val == 100000))
                                        {
                                            Tps = (UnityEngine.Time.fixedTime + 1);
                                            x = 1;
                                            y = (1 - (ScoreColorCoup / 3200));
                                            float green = y;
                                            UnityEngine.Color greenColor;
                                            greenColor = this.GetComponent<UnityEngine.Renderer>().material.color;
                                            greenColor.g = green;
                                            this.GetComponent<UnityEngine.Renderer>().material.color = greenColor;
                                            float blue = y;
                                            UnityEngine.Color blueColor;
                                            blueColor = this.GetComponent<UnityEngine.Renderer>().material.color;
                                            blueColor.b = blue;
                                            this.GetComponent<UnityEngine.Renderer>().material.color = blueColor;
                                        }
                                        
                                        if (((ScoreColorCoup > 640) 
                                                    && (val == 1000000)))
                                        {
                                            Tps = (UnityEngine.Time.fixedTime + 1);
                                            x = 1;
                                            y = (1 - (ScoreColorCoup / 6400));
                                            float green = y;
                                            UnityEngine.Color greenColor;
                                            greenColor = this.GetComponent<UnityEngine.Renderer>().material.color;
                                            greenColor.g = green;
                                            this.GetComponent<UnityEngine.Renderer>().material.color = greenColor;
                                            float blue = y;
                                            UnityEngine.Color blueColor;
                                            blueColor = this.GetComponent<UnityEngine.Renderer>().material.color;
                                            blueColor.b = blue;
                                            this.GetComponent<UnityEngine.Renderer>().material.color = blueColor;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    
                    // Cleared whenever it exceeded 10, whether or not this instance's place
                    // matched, so each request tints once; a strength of 10 or less stays stored
                    // without effect until the next request replaces it.
                    ScoreColorCoup = 0;
                }
                
                // Ends the tint one second after it began: green, blue and y return to 1, ready
                // for the next request. Because x is shared, the alarm blink further down can flip
                // it in between.
                if (((Tps < UnityEngine.Time.fixedTime) 
                            && (x == 1)))
                {
                    int green = 1;
                    UnityEngine.Color greenColor;
                    greenColor = this.GetComponent<UnityEngine.Renderer>().material.color;
                    greenColor.g = green;
                    this.GetComponent<UnityEngine.Renderer>().material.color = greenColor;
                    int blue = 1;
                    UnityEngine.Color blueColor;
                    blueColor = this.GetComponent<UnityEngine.Renderer>().material.color;
                    blueColor.b = blue;
                    this.GetComponent<UnityEngine.Renderer>().material.color = blueColor;
                    x = 0;
                    y = 1;
                }
            }
            
            // System 2 follows the Tir.MMulti* fields times 10 with the same upward-only roll and
            // snap as the score above.
            if ((System == 2))
            {
                if ((val == 1))
                {
                    Sco = (Tir.MMultiUni * 10);
                }
                
                if ((val == 10))
                {
                    Sco = (Tir.MMultiDix * 10);
                }
                
                if ((val == 100))
                {
                    Sco = (Tir.MMultiCent * 10);
                }
                
                if ((Sc < Sco))
                {
                    float offsetX = (this.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset.x + (0.5f * TDeltaT));
                    UnityEngine.Vector2 offset;
                    offset = this.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset;
                    offset.x = offsetX;
                    this.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset = offset;
                    Sc = (Sc + (50 * TDeltaT));
                }
                
                if ((Sc > Sco))
                {
                    Sc = Sco;
                    float offsetX = (Sc / 100);
                    UnityEngine.Vector2 offset;
                    offset = this.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset;
                    offset.x = offsetX;
                    this.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset = offset;
                }
            }
        }
        
        // Covers TestSc 0, 2 and 3, so with TestSc 0 and 2 both this block and the previous one
        // run in the same frame.
        if (((Bmenu.TestSc == 0) 
                    || (Bmenu.TestSc >= 2)))
        {
            // Chrono digits roll both ways. While Tir.EtatPlayer or Tir.EtatAdv is 2 or more,
            // target and Sc are forced each frame to the 1700/170/10 preset that Start uses for
            // TestSc 3, so nothing rolls; otherwise the target is the Bmenu.Crono* digit times 10.
            if ((System == 1))
            {
                if (((Tir.EtatPlayer >= 2) 
                            || (Tir.EtatAdv >= 2)))
                {
                    if ((val == 1))
                    {
                        Sco = 1700;
                        Sc = 1700;
                        int offsetX = 0;
                        UnityEngine.Vector2 offset;
                        offset = this.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset;
                        offset.x = offsetX;
                        this.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset = offset;
                    }
                    
                    if ((val == 10))
                    {
                        Sco = 170;
                        Sc = 170;
                        float offsetX = 0.7f;
                        UnityEngine.Vector2 offset;
                        offset = this.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset;
                        offset.x = offsetX;
                        this.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset = offset;
                    }
                    
                    if ((val == 100))
                    {
                        Sco = 10;
                        Sc = 10;
                        float offsetX = 0.1f;
                        UnityEngine.Vector2 offset;
                        offset = this.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset;
                        offset.x = offsetX;
                        this.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset = offset;
                    }
                }
                else
                {
                    if ((val == 1))
                    {
                        Sco = (Bmenu.CronoUni * 10);
                    }
                    
                    if ((val == 10))
                    {
                        Sco = (Bmenu.CronoDix * 10);
                    }
                    
                    if ((val == 100))
                    {
                        Sco = (Bmenu.CronoCent * 10);
                    }
                }
                
                // Counting down and counting up are separate checks in sequence, so a down step
                // that lands below the target is undone by an up step in the same frame; the
                // window check below then pins Sc to the target.
                if ((Sc > Sco))
                {
                    float offsetX = (this.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset.x - (0.5f * TDeltaT));
                    UnityEngine.Vector2 offset;
                    offset = this.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset;
                    offset.x = offsetX;
                    this.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset = offset;
                    Sc = (Sc - (50 * TDeltaT));
                }
                
                if ((Sc < Sco))
                {
                    float offsetX = (this.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset.x + (0.5f * TDeltaT));
                    UnityEngine.Vector2 offset;
                    offset = this.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset;
                    offset.x = offsetX;
                    this.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset = offset;
                    Sc = (Sc + (50 * TDeltaT));
                }
                
                // Any gap smaller than 20 in either direction closes at once, two units of a digit
                // stored times 10. Example: Sc 50 toward 60 snaps straight to 60 with offset 0.6;
                // Sc 0 toward 90 rolls at 50 per second for about 1.4 s until it passes 70, then
                // snaps.
                if ((((Sc > (Sco - 20)) 
                            && (Sc < (Sco + 20))) 
                            && (Sc != Sco)))
                {
                    Sc = Sco;
                    float offsetX = (Sc / 100);
                    UnityEngine.Vector2 offset;
                    offset = this.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset;
                    offset.x = offsetX;
                    this.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset = offset;
                }
                
                // Low-chrono blink, TestSc 0 only: x alternates between a 0.2 s dimmed phase
                // (green and blue at 0.1) and a full-colour phase lasting y seconds.
                if (((Bmenu.Crono < 20) 
                            && (Bmenu.TestSc == 0)))
                {
                    if ((Tps < UnityEngine.Time.fixedTime))
                    {
                        if ((x == 1))
                        {
                            // Each dimmed phase shortens the next full-colour phase by 0.04 s
                            // while y is above 0.2, so starting from 1 the waits run 1, 0.96, 0.92
                            // and settle near 0.2 after about twenty cycles, which makes the blink
                            // speed up.
                            x = 0;
                            if ((y > 0.2f))
                            {
                                y = (y - 0.04f);
                            }
                            
                            float green = 0.1f;
                            UnityEngine.Color greenColor;
                            greenColor = this.GetComponent<UnityEngine.Renderer>().material.color;
                            greenColor.g = green;
                            this.GetComponent<UnityEngine.Renderer>().material.color = greenColor;
                            float blue = 0.1f;
                            UnityEngine.Color blueColor;
                            blueColor = this.GetComponent<UnityEngine.Renderer>().material.color;
                            blueColor.b = blue;
                            this.GetComponent<UnityEngine.Renderer>().material.color = blueColor;
                            Tps = (UnityEngine.Time.fixedTime + 0.2f);
                        }
                        else
                        {
                            x = 1;
                            int green = 1;
                            UnityEngine.Color greenColor;
                            greenColor = this.GetComponent<UnityEngine.Renderer>().material.color;
                            greenColor.g = green;
                            this.GetComponent<UnityEngine.Renderer>().material.color = greenColor;
                            int blue = 1;
                            UnityEngine.Color blueColor;
                            blueColor = this.GetComponent<UnityEngine.Renderer>().material.color;
                            blueColor.b = blue;
                            this.GetComponent<UnityEngine.Renderer>().material.color = blueColor;
                            Tps = (UnityEngine.Time.fixedTime + y);
                        }
                    }
                }
            }
            
            // Score digits in TestSc 3 use the chrono logic: the same fixed preset while
            // Tir.EtatAdv or Tir.EtatPlayer is 2 or more, otherwise a Bmenu.Scor* digit times 10,
            // rolled both ways with the 20-wide snap window.
            if (((System == 0) 
                        && (Bmenu.TestSc == 3)))
            {
                if (((Tir.EtatAdv >= 2) 
                            || (Tir.EtatPlayer >= 2)))
                {
                    if ((val == 1))
                    {
                        Sco = 1700;
                        Sc = 1700;
                        int offsetX = 0;
                        UnityEngine.Vector2 offset;
                        offset = this.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset;
                        offset.x = offsetX;
                        this.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset = offset;
                    }
                    
                    if ((val == 10))
                    {
                        Sco = 170;
                        Sc = 170;
                        float offsetX = 0.7f;
                        UnityEngine.Vector2 offset;
                        offset = this.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset;
                        offset.x = offsetX;
                        this.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset = offset;
                    }
                    
                    if ((val == 100))
                    {
                        Sco = 10;
                        Sc = 10;
                        float offsetX = 0.1f;
                        UnityEngine.Vector2 offset;
                        offset = this.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset;
                        offset.x = offsetX;
                        this.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset = offset;
                    }
                }
                else
                {
                    if ((val == 1))
                    {
                        Sco = (Bmenu.ScorUni * 10);
                    }
                    
                    if ((val == 10))
                    {
                        Sco = (Bmenu.ScorDix * 10);
                    }
                    
                    if ((val == 100))
                    {
                        Sco = (Bmenu.ScorCent * 10);
                    }
                }
                
                if ((Sc > Sco))
                {
                    float offsetX = (this.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset.x - (0.5f * TDeltaT));
                    UnityEngine.Vector2 offset;
                    offset = this.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset;
                    offset.x = offsetX;
                    this.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset = offset;
                    Sc = (Sc - (50 * TDeltaT));
                }
                
                if ((Sc < Sco))
                {
                    float offsetX = (this.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset.x + (0.5f * TDeltaT));
                    UnityEngine.Vector2 offset;
                    offset = this.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset;
                    offset.x = offsetX;
                    this.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset = offset;
                    Sc = (Sc + (50 * TDeltaT));
                }
                
                if ((((Sc > (Sco - 20)) 
                            && (Sc < (Sco + 20))) 
                            && (Sc != Sco)))
                {
                    Sc = Sco;
                    float offsetX = (Sc / 100);
                    UnityEngine.Vector2 offset;
                    offset = this.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset;
                    offset.x = offsetX;
                    this.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset = offset;
                }
            }
            
            // Alarm blink for TestSc 2 and 3 while Bmenu.AlarmTps is ahead of Time.fixedTime:
            // every 0.2 s it toggles x between a dimmed phase and the normal colour.
            if ((Bmenu.TestSc >= 2))
            {
                if ((Bmenu.AlarmTps >= UnityEngine.Time.fixedTime))
                {
                    if ((TpsA < UnityEngine.Time.fixedTime))
                    {
                        if ((x == 0))
                        {
                            x = 1;
                            float green = 0.1f;
                            UnityEngine.Color greenColor;
                            greenColor = this.GetComponent<UnityEngine.Renderer>().material.color;
                            greenColor.g = green;
                            this.GetComponent<UnityEngine.Renderer>().material.color = greenColor;
                            float blue = 0.1f;
                            UnityEngine.Color blueColor;
                            blueColor = this.GetComponent<UnityEngine.Renderer>().material.color;
                            blueColor.b = blue;
                            this.GetComponent<UnityEngine.Renderer>().material.color = blueColor;
                            TpsA = (UnityEngine.Time.fixedTime + 0.2f);
                        }
                        else
                        {
                            // The normal colour is y for System 0, so a tint still in force shows
                            // between blinks, and full green and blue for any other System.
                            x = 0;
                            if ((System == 0))
                            {
                                float green = y;
                                UnityEngine.Color greenColor;
                                greenColor = this.GetComponent<UnityEngine.Renderer>().material.color;
                                greenColor.g = green;
                                this.GetComponent<UnityEngine.Renderer>().material.color = greenColor;
                                float blue = y;
                                UnityEngine.Color blueColor;
                                blueColor = this.GetComponent<UnityEngine.Renderer>().material.color;
                                blueColor.b = blue;
                                this.GetComponent<UnityEngine.Renderer>().material.color = blueColor;
                            }
                            else
                            {
                                int green = 1;
                                UnityEngine.Color greenColor;
                                greenColor = this.GetComponent<UnityEngine.Renderer>().material.color;
                                greenColor.g = green;
                                this.GetComponent<UnityEngine.Renderer>().material.color = greenColor;
                                int blue = 1;
                                UnityEngine.Color blueColor;
                                blueColor = this.GetComponent<UnityEngine.Renderer>().material.color;
                                blueColor.b = blue;
                                this.GetComponent<UnityEngine.Renderer>().material.color = blueColor;
                            }
                            
                            TpsA = (UnityEngine.Time.fixedTime + 0.2f);
                        }
                    }
                }
                else
                {
                    // Outside an alarm the normal colour is written each frame, so for TestSc 2
                    // and 3 this sets the frame's final green and blue after the tint logic above.
                    if ((System == 0))
                    {
                        float green = y;
                        UnityEngine.Color greenColor;
                        greenColor = this.GetComponent<UnityEngine.Renderer>().material.color;
                        greenColor.g = green;
                        this.GetComponent<UnityEngine.Renderer>().material.color = greenColor;
                        float blue = y;
                        UnityEngine.Color blueColor;
                        blueColor = this.GetComponent<UnityEngine.Renderer>().material.color;
                        blueColor.b = blue;
                        this.GetComponent<UnityEngine.Renderer>().material.color = blueColor;
                    }
                    else
                    {
                        int green = 1;
                        UnityEngine.Color greenColor;
                        greenColor = this.GetComponent<UnityEngine.Renderer>().material.color;
                        greenColor.g = green;
                        this.GetComponent<UnityEngine.Renderer>().material.color = greenColor;
                        int blue = 1;
                        UnityEngine.Color blueColor;
                        blueColor = this.GetComponent<UnityEngine.Renderer>().material.color;
                        blueColor.b = blue;
                        this.GetComponent<UnityEngine.Renderer>().material.color = blueColor;
                    }
                }
            }
        }
        
        // One-time snap of System 3 digits to the stored ScorGam* value at 0.1 per unit, either in
        // TestSc 1 once Bmenu.AnimF is 0 and Bmenu.Pret is 1, or in TestSc 3 while Tir.EtatPlayer
        // is 1. Moving unefois to 1 blocks a repeat and opens the final roll.
        if (((((Bmenu.TestSc == 1) 
                    && (Bmenu.AnimF == 0)) 
                    && (Bmenu.Pret == 1)) 
                    || ((Bmenu.TestSc == 3) 
                    && (Tir.EtatPlayer == 1))))
        {
            if (((unefois == 0) 
                        && (System == 3)))
            {
                if ((val == 1))
                {
                    float offsetX = (Bmenu.ScorGamUni * 0.1f);
                    UnityEngine.Vector2 offset;
                    offset = this.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset;
                    offset.x = offsetX;
                    this.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset = offset;
                }
                
                if ((val == 10))
                {
                    float offsetX = (Bmenu.ScorGamDix * 0.1f);
                    UnityEngine.Vector2 offset;
                    offset = this.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset;
                    offset.x = offsetX;
                    this.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset = offset;
                }
                
                if ((val == 100))
                {
                    float offsetX = (Bmenu.ScorGamCent * 0.1f);
                    UnityEngine.Vector2 offset;
                    offset = this.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset;
                    offset.x = offsetX;
                    this.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset = offset;
                }
                
                if ((val == 1000))
                {
                    float offsetX = (Bmenu.ScorGamMille * 0.1f);
                    UnityEngine.Vector2 offset;
                    offset = this.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset;
                    offset.x = offsetX;
                    this.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset = offset;
                }
                
                if ((val == 10000))
                {
                    float offsetX = (Bmenu.ScorGamDixMil * 0.1f);
                    UnityEngine.Vector2 offset;
                    offset = this.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset;
                    offset.x = offsetX;
                    this.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset = offset;
                }
                
                if ((val == 100000))
                {
                    float offsetX = (Bmenu.ScorGamCentMil * 0.1f);
                    UnityEngine.Vector2 offset;
                    offset = this.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset;
                    offset.x = offsetX;
                    this.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset = offset;
                }
                
                if ((val == 1000000))
                {
                    float offsetX = (Bmenu.ScorGamMilMil * 0.1f);
                    UnityEngine.Vector2 offset;
                    offset = this.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset;
                    offset.x = offsetX;
                    this.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset = offset;
                }
                
                // The System 3 lists have one more place than the other score lists, reaching
                // 10000000.
                if ((val == 10000000))
                {
                    float offsetX = (Bmenu.ScorGamDixMilM * 0.1f);
                    UnityEngine.Vector2 offset;
                    offset = this.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset;
                    offset.x = offsetX;
                    this.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset = offset;
                }
                
                unefois = 1;
            }
        }
        
        // TestSc 1 sequence: a one-time snap while Bmenu.AnimF is 0, then rolls while AnimF is 1.
        if ((Bmenu.TestSc == 1))
        {
            // Snaps each place to its digit at 0.1 per unit with no animation; fois then stops a
            // repeat even if AnimF goes back to 0.
            if ((((Bmenu.AnimF == 0) 
                        && (fois == 0)) 
                        && (Bmenu.Pret == 1)))
            {
                if ((System == 0))
                {
                    if ((val == 1))
                    {
                        float offsetX = (Bmenu.ScorUni * 0.1f);
                        UnityEngine.Vector2 offset;
                        offset = this.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset;
                        offset.x = offsetX;
                        this.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset = offset;
                    }
                    
                    if ((val == 10))
                    {
                        float offsetX = (Bmenu.ScorDix * 0.1f);
                        UnityEngine.Vector2 offset;
                        offset = this.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset;
                        offset.x = offsetX;
                        this.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset = offset;
                    }
                    
                    if ((val == 100))
                    {
                        float offsetX = (Bmenu.ScorCent * 0.1f);
                        UnityEngine.Vector2 offset;
                        offset = this.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset;
                        offset.x = offsetX;
                        this.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset = offset;
                    }
                    
                    if ((val == 1000))
                    {
                        float offsetX = (Bmenu.ScorMille * 0.1f);
                        UnityEngine.Vector2 offset;
                        offset = this.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset;
                        offset.x = offsetX;
                        this.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset = offset;
                    }
                    
                    if ((val == 10000))
                    {
                        float offsetX = (Bmenu.ScorDixMil * 0.1f);
                        UnityEngine.Vector2 offset;
                        offset = this.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset;
                        offset.x = offsetX;
                        this.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset = offset;
                    }
                    
                    if ((val == 100000))
                    {
                        float offsetX = (Bmenu.ScorCentMil * 0.1f);
                        UnityEngine.Vector2 offset;
                        offset = this.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset;
                        offset.x = offsetX;
                        this.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset = offset;
                    }
                    
                    if ((val == 1000000))
                    {
                        float offsetX = (Bmenu.ScorMilMil * 0.1f);
                        UnityEngine.Vector2 offset;
                        offset = this.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset;
                        offset.x = offsetX;
                        this.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset = offset;
                    }
                }
                
                if ((System == 1))
                {
                    if ((val == 1))
                    {
                        float offsetX = (Bmenu.CronoUni * 0.1f);
                        UnityEngine.Vector2 offset;
                        offset = this.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset;
                        offset.x = offsetX;
                        this.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset = offset;
                    }
                    
                    if ((val == 10))
                    {
                        float offsetX = (Bmenu.CronoDix * 0.1f);
                        UnityEngine.Vector2 offset;
                        offset = this.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset;
                        offset.x = offsetX;
                        this.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset = offset;
                    }
                    
                    if ((val == 100))
                    {
                        float offsetX = (Bmenu.CronoCent * 0.1f);
                        UnityEngine.Vector2 offset;
                        offset = this.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset;
                        offset.x = offsetX;
                        this.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset = offset;
                    }
                }
                
                if ((System == 2))
                {
                    if ((val == 1))
                    {
                        float offsetX = (Tir.MultiUni * 0.1f);
                        UnityEngine.Vector2 offset;
                        offset = this.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset;
                        offset.x = offsetX;
                        this.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset = offset;
                    }
                    
                    if ((val == 10))
                    {
                        float offsetX = (Tir.MultiDix * 0.1f);
                        UnityEngine.Vector2 offset;
                        offset = this.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset;
                        offset.x = offsetX;
                        this.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset = offset;
                    }
                    
                    if ((val == 100))
                    {
                        float offsetX = (Tir.MultiCent * 0.1f);
                        UnityEngine.Vector2 offset;
                        offset = this.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset;
                        offset.x = offsetX;
                        this.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset = offset;
                    }
                }
                
                fois = 1;
            }
            
            // AnimF 1 phase: System 1 and 2 re-read their digits each frame and rise at 100 per
            // second, while System 0 rolls from the Bmenu.Scor* value to the Bmenu.ScorBonus*
            // value.
            if ((Bmenu.AnimF == 1))
            {
                if ((System == 1))
                {
                    if ((val == 1))
                    {
                        Sco = (Bmenu.CronoUni * 10);
                    }
                    
                    if ((val == 10))
                    {
                        Sco = (Bmenu.CronoDix * 10);
                    }
                    
                    if ((val == 100))
                    {
                        Sco = (Bmenu.CronoCent * 10);
                    }
                }
                
                if ((System == 2))
                {
                    if ((val == 1))
                    {
                        Sco = (Tir.MultiUni * 10);
                    }
                    
                    if ((val == 10))
                    {
                        Sco = (Tir.MultiDix * 10);
                    }
                    
                    if ((val == 100))
                    {
                        Sco = (Tir.MultiCent * 10);
                    }
                }
                
                // Sc rises at 100 per second while the offset changes by 1 per second, again a
                // 1/100 ratio; there is no count-down branch here, so a lower target is reached
                // through the clamp below.
                if ((((System == 1) 
                            || (System == 2)) 
                            && (Sco > Sc)))
                {
                    float offsetX = (this.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset.x - (1 * TDeltaT));
                    UnityEngine.Vector2 offset;
                    offset = this.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset;
                    offset.x = offsetX;
                    this.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset = offset;
                    Sc = (Sc + (100 * TDeltaT));
                }
                
                // Once the target is below Sc, Sc is pinned to it and the offset set to 0 rather
                // than to Sc / 100.
                if ((((System == 1) 
                            || (System == 2)) 
                            && (Sco < Sc)))
                {
                    Sc = Sco;
                    int offsetX = 0;
                    UnityEngine.Vector2 offset;
                    offset = this.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset;
                    offset.x = offsetX;
                    this.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset = offset;
                }
                
                if ((System == 0))
                {
                    // Scor 0 marks the first AnimF 1 frame: start and target are loaded once from
                    // Bmenu.Scor* and Bmenu.ScorBonus*, both times 10, and Scor becomes 1 so later
                    // frames keep rolling instead of reloading.
                    if ((Scor == 0))
                    {
                        if ((val == 1))
                        {
                            Sc = (Bmenu.ScorUni * 10);
                            Sco = (Bmenu.ScorBonusUni * 10);
                        }
                        
                        if ((val == 10))
                        {
                            Sc = (Bmenu.ScorDix * 10);
                            Sco = (Bmenu.ScorBonusDix * 10);
                        }
                        
                        if ((val == 100))
                        {
                            Sc = (Bmenu.ScorCent * 10);
                            Sco = (Bmenu.ScorBonusCent * 10);
                        }
                        
                        if ((val == 1000))
                        {
                            Sc = (Bmenu.ScorMille * 10);
                            Sco = (Bmenu.ScorBonusMille * 10);
                        }
                        
                        if ((val == 10000))
                        {
                            Sc = (Bmenu.ScorDixMil * 10);
                            Sco = (Bmenu.ScorBonusDixMil * 10);
                        }
                        
                        if ((val == 100000))
                        {
                            Sc = (Bmenu.ScorCentMil * 10);
                            Sco = (Bmenu.ScorBonusCentMil * 10);
                        }
                        
                        if ((val == 1000000))
                        {
                            Sc = (Bmenu.ScorMilMil * 10);
                            Sco = (Bmenu.ScorBonusMilMil * 10);
                        }
                        
                        Scor = 1;
                    }
                    
                    if ((Scor == 1))
                    {
                        // Two-way roll guarded by Val. Rolling up sets Val to 1; on the frame Sc
                        // passes Sco the next check pins Sc and resets Val to 0, and since Sc then
                        // equals Sco the down branch stays idle, which keeps the digit from
                        // bouncing around the target. Example with 0.1 s frames: Sc 30 toward 80
                        // gains 10, and the offset 0.1, per frame and settles after five frames.
                        if (((Sco > Sc) 
                                    && (Val >= 0)))
                        {
                            float offsetX = (this.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset.x + (1 * TDeltaT));
                            UnityEngine.Vector2 offset;
                            offset = this.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset;
                            offset.x = offsetX;
                            this.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset = offset;
                            Sc = (Sc + (100 * TDeltaT));
                            Val = 1;
                        }
                        
                        if (((Sco < Sc) 
                                    && (Val == 1)))
                        {
                            Sc = Sco;
                            float offsetX = (Sc / 100);
                            UnityEngine.Vector2 offset;
                            offset = this.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset;
                            offset.x = offsetX;
                            this.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset = offset;
                            Val = 0;
                        }
                        
                        // Mirror case for a target below Sc: counts down at 100 per second with
                        // Val at -1, and the next check pins it once it drops past the target.
                        if (((Sco < Sc) 
                                    && (Val <= 0)))
                        {
                            float offsetX = (this.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset.x - (1 * TDeltaT));
                            UnityEngine.Vector2 offset;
                            offset = this.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset;
                            offset.x = offsetX;
                            this.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset = offset;
                            Sc = (Sc - (100 * TDeltaT));
                            Val = -1;
                        }
                        
                        if (((Sco > Sc) 
                                    && (Val == -1)))
                        {
                            Sc = Sco;
                            float offsetX = (Sc / 100);
                            UnityEngine.Vector2 offset;
                            offset = this.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset;
                            offset.x = offsetX;
                            this.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset = offset;
                            Val = 0;
                        }
                    }
                }
            }
        }
        
        // Final phase: TestSc 1 once Bmenu.AnimF is 2 or more and Bmenu.Fin is 2, or TestSc 3 once
        // Cam.OkCalibrage is 3.
        if (((((Bmenu.TestSc == 1) 
                    && (Bmenu.AnimF >= 2)) 
                    && (Bmenu.Fin == 2)) 
                    || ((Bmenu.TestSc == 3) 
                    && (Cam.OkCalibrage == 3))))
        {
            // System 3 roll from the stored ScorGam* value to the ScorGamNew* value, loaded once
            // through Scor and settled with the same Val latch as above. If the two loaded values
            // are equal, no landing branch runs and unefois stays 1, leaving this branch active
            // but idle.
            if (((System == 3) 
                        && (unefois == 1)))
            {
                if ((Scor == 0))
                {
                    if ((val == 1))
                    {
                        Sc = (Bmenu.ScorGamUni * 10);
                        Sco = (Bmenu.ScorGamNewUni * 10);
                    }
                    
                    if ((val == 10))
                    {
                        Sc = (Bmenu.ScorGamDix * 10);
                        Sco = (Bmenu.ScorGamNewDix * 10);
                    }
                    
                    if ((val == 100))
                    {
                        Sc = (Bmenu.ScorGamCent * 10);
                        Sco = (Bmenu.ScorGamNewCent * 10);
                    }
                    
                    if ((val == 1000))
                    {
                        Sc = (Bmenu.ScorGamMille * 10);
                        Sco = (Bmenu.ScorGamNewMille * 10);
                    }
                    
                    if ((val == 10000))
                    {
                        Sc = (Bmenu.ScorGamDixMil * 10);
                        Sco = (Bmenu.ScorGamNewDixMil * 10);
                    }
                    
                    if ((val == 100000))
                    {
                        Sc = (Bmenu.ScorGamCentMil * 10);
                        Sco = (Bmenu.ScorGamNewCentMil * 10);
                    }
                    
                    if ((val == 1000000))
                    {
                        Sc = (Bmenu.ScorGamMilMil * 10);
                        Sco = (Bmenu.ScorGamNewMilMil * 10);
                    }
                    
                    if ((val == 10000000))
                    {
                        Sc = (Bmenu.ScorGamDixMilM * 10);
                        Sco = (Bmenu.ScorGamNewDixMilM * 10);
                    }
                    
                    Scor = 1;
                }
                
                if (((Sc < Sco) 
                            && (Val >= 0)))
                {
                    float offsetX = (this.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset.x + (1 * TDeltaT));
                    UnityEngine.Vector2 offset;
                    offset = this.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset;
                    offset.x = offsetX;
                    this.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset = offset;
                    Sc = (Sc + (100 * TDeltaT));
                    Val = 1;
                }
                
                // Landing sets unefois to 2, so this branch's guard fails from the next frame on
                // and the digit stays at the new value.
                if (((Sc > Sco) 
                            && (Val == 1)))
                {
                    Sc = Sco;
                    float offsetX = (Sc / 100);
                    UnityEngine.Vector2 offset;
                    offset = this.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset;
                    offset.x = offsetX;
                    this.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset = offset;
                    Val = 0;
                    unefois = 2;
                }
                
                if (((Sc > Sco) 
                            && (Val <= 0)))
                {
                    float offsetX = (this.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset.x - (1 * TDeltaT));
                    UnityEngine.Vector2 offset;
                    offset = this.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset;
                    offset.x = offsetX;
                    this.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset = offset;
                    Sc = (Sc - (100 * TDeltaT));
                    Val = -1;
                }
                
                if (((Sc < Sco) 
                            && (Val == -1)))
                {
                    Sc = Sco;
                    float offsetX = (Sc / 100);
                    UnityEngine.Vector2 offset;
                    offset = this.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset;
                    offset.x = offsetX;
                    this.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset = offset;
                    Val = 0;
                    unefois = 2;
                }
            }
            
            // System 0 bonus count-down: entering from stage 1 loads the bonus digit times 10 into
            // Sco with Sc at 0, and Scor 2 prevents a reload. Scor is set to 1 only in the TestSc
            // 1 AnimF 1 phase, so without that phase the load is skipped and only the count-down
            // and clamp act on the current Sc and Sco.
            if ((System == 0))
            {
                if ((Scor == 1))
                {
                    if ((val == 1))
                    {
                        Sc = 0;
                        Sco = (Bmenu.ScorBonusUni * 10);
                    }
                    
                    if ((val == 10))
                    {
                        Sc = 0;
                        Sco = (Bmenu.ScorBonusDix * 10);
                    }
                    
                    if ((val == 100))
                    {
                        Sc = 0;
                        Sco = (Bmenu.ScorBonusCent * 10);
                    }
                    
                    if ((val == 1000))
                    {
                        Sc = 0;
                        Sco = (Bmenu.ScorBonusMille * 10);
                    }
                    
                    if ((val == 10000))
                    {
                        Sc = 0;
                        Sco = (Bmenu.ScorBonusDixMil * 10);
                    }
                    
                    if ((val == 100000))
                    {
                        Sc = 0;
                        Sco = (Bmenu.ScorBonusCentMil * 10);
                    }
                    
                    if ((val == 1000000))
                    {
                        Sc = 0;
                        Sco = (Bmenu.ScorBonusMilMil * 10);
                    }
                    
                    Scor = 2;
                }
                
                // Here the target itself falls toward Sc, which is 0, at 100 per second while the
                // offset moves down by 1 per second; a bonus digit of 3 gives Sco 30, which runs
                // out in 0.3 s and lowers the offset by about 0.3.
                if ((Sco > Sc))
                {
                    float offsetX = (this.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset.x - (1 * TDeltaT));
                    UnityEngine.Vector2 offset;
                    offset = this.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset;
                    offset.x = offsetX;
                    this.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset = offset;
                    Sco = (Sco - (100 * TDeltaT));
                }
                
                // Once Sco drops below Sc it is clamped to Sc and the offset reset to 0.
                if ((Sco < Sc))
                {
                    Sco = Sc;
                    int offsetX = 0;
                    UnityEngine.Vector2 offset;
                    offset = this.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset;
                    offset.x = offsetX;
                    this.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset = offset;
                }
            }
        }
    }
    
    public virtual void Main()
    {
    }
}
