/// Standard layers: https://docs.unity3d.com/Manual/class-TagManager.html
public static class Layers {
    /// <summary>The default layer. To assign objects to the Default layer, you don’t have to set the layer on the object at all.</summary>
    public const int Default = 0;
    /// <summary>The default layer as a bit mask</summary>
    public const int DefaultMask = 1 << Default;

    /// <summary>Typically used for special effects like Water or Final pass post-processing effects.</summary>
    public const int TransparentFX = 1;
    /// <summary>Typically used for special effects like Water or Final pass post-processing effects.</summary>
    public const int TransparentFXMask = 1 << TransparentFX;

    /// <summary>Objects on this layer are ignored by raycasts.</summary>
    public const int IgnoreRaycast = 2;
    /// <summary>Objects on this layer are ignored by raycasts.</summary>
    public const int IgnoreRaycastMask = 1 << IgnoreRaycast;

    /// <summary>User Layer 4 is reserved as a convenience for water.</summary>
    public const int Water = 4;
    /// <summary>User Layer 4 is reserved as a convenience for water.</summary>
    public const int WaterMask = 1 << Water;

    /// <summary>This is the standard UI layer</summary>
    public const int UI = 5;
    /// <summary>This is the standard UI layer</summary>
    public const int UIMask = 1 << UI;

    // Project layers

    /// <summary>The cat layer</summary>
    public const int Cat = 8;
    /// <summary>The cat layer</summary>
    public const int CatMask = 1 << Cat;

    /// <summary>The cart layer</summary>
    public const int Cart = 9;
    /// <summary>The cart layer</summary>
    public const int CartMask = 1 << Cart;

    /// <summary>The claw layer</summary>
    public const int Claw = 10;
    /// <summary>The claw layer</summary>
    public const int ClawMask = 1 << Claw;

    /// <summary>The arrow layer.</summary>
    public const int Arrow = 11;
    /// <summary>The arrow layer.</summary>
    public const int ArrowMask = 1 << Arrow;

    /// <summary>The ground layer</summary>
    public const int Ground = 12;
    /// <summary>The ground layer</summary>
    public const int GroundMask = 1 << Ground;
    /// <summary>The terrain layer</summary>
    public const int Terrain = 13;
    /// <summary>The terrain layer</summary>
    public const int TerrainMask = 1 << Terrain;

    /// <summary>The post layer</summary>
    public const int Post = 16;
    /// <summary>The post layer</summary>
    public const int PostMask = 1 << Post;
}
