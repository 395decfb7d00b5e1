// Stands in for Cognex VisionPro (Cognex.VisionPro shape models and Cognex.VisionPro.Implementation.Internal):
// geometric shape models that a pattern can be trained from, and the collections that hold them.
using System;
using System.Collections.Generic;

namespace Cognex.VisionPro
{
    /// <summary>Which side of a shape model is dark: Dark = the inside is darker, Light = the inside is lighter, None = either.</summary>
    public enum CogShapeModelPolarityConstants { Light = -1, None = 0, Dark = 1 }

    public interface ICogModelFeature
    {
        CogShapeModelPolarityConstants Polarity { get; set; }
    }

    public interface ICogShapeModel : ICogGraphicInteractive
    {
        ICogGraphic Shape { get; }
    }

    public interface ICogShapeModelCollection
    {
        int Count { get; }
        ICogShapeModel this[int index] { get; }
        void Clear();
    }

    [Serializable]
    public class CogShapeModelCollection : ICogShapeModelCollection
    {
        private readonly List<ICogShapeModel> items = new List<ICogShapeModel>();
        public int Count { get { return items.Count; } }
        public ICogShapeModel this[int index] { get { return items[index]; } }
        public void Add(ICogShapeModel model) { items.Add(model); }
        public void Clear() { items.Clear(); }
    }
}

namespace Cognex.VisionPro.Implementation.Internal
{
    [Serializable]
    public abstract class CogShapeModelBase : CogGraphicBase, ICogShapeModel, ICogModelFeature
    {
        protected CogShapeModelBase(ICogGraphic shape, double weight, CogShapeModelPolarityConstants polarity)
        {
            Shape = shape;
            Weight = weight;
            Polarity = polarity;
        }

        public ICogGraphic Shape { get; }
        public double Weight { get; }

        /// <summary>The model's colour is its shape's colour.</summary>
        public override CogColorConstants Color
        {
            get { return Shape != null ? Shape.Color : base.Color; }
            set { base.Color = value; if (Shape != null) Shape.Color = value; }
        }
        public CogShapeModelPolarityConstants Polarity { get; set; }
    }

    [Serializable]
    public class CogShapeModelCircle : CogShapeModelBase
    {
        public CogShapeModelCircle(CogCircle circle, double weight, CogShapeModelPolarityConstants polarity) : base(circle, weight, polarity) { }
    }

    [Serializable]
    public class CogShapeModelPolygon : CogShapeModelBase
    {
        public CogShapeModelPolygon(CogPolygon polygon, double weight, CogShapeModelPolarityConstants polarity) : base(polygon, weight, polarity) { }
    }

    [Serializable]
    public class CogShapeModelLineSegment : CogShapeModelBase
    {
        public CogShapeModelLineSegment(CogLineSegment segment, double weight, CogShapeModelPolarityConstants polarity) : base(segment, weight, polarity) { }
    }

    [Serializable]
    public class CogShapeModelGeneralContour : CogShapeModelBase
    {
        public CogShapeModelGeneralContour(CogGeneralContour contour, double weight, CogShapeModelPolarityConstants polarity) : base(contour, weight, polarity) { }
    }

    /// <summary>The collection a pattern's shape models are built in.</summary>
    [Serializable]
    public class CogShapeModelPropCollection : CogShapeModelCollection
    {
    }
}
