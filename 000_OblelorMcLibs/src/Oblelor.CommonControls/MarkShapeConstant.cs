namespace Oblelor.CommonControls
{
    /// <summary>
    /// The kind of a mark shape, as returned by MarkShape.getShapeType(). The parts spell the
    /// names two ways (Circle / CIRCLE, Multi / MultiShape / MULTI, Corner / CORNE ...), so each
    /// kind carries every spelling as an alias of one value.
    /// </summary>
    public enum MarkShapeConstant
    {
        Unknown, Circle, Ring, Box, Cross, Corner, Edge, Multi,
        CIRCLE = Circle, RING = Ring, BOX = Box, CROSS = Cross, CORNER = Corner, CORNE = Corner,
        EDGE = Edge, MULTI = Multi, MultiShape = Multi,
    }

    /// <summary>
    /// Values of the int Polarity of the shapes: -1 light mark, 1 dark mark, 0 (any other) edge.
    /// </summary>
    public static class TwoDMarkPolarity
    {
        public const int Light = -1;
        public const int Dark = 1;
    }
}
