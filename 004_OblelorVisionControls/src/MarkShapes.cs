using System.Collections.Generic;
using System.Linq;

using Cognex.VisionPro;
using Cognex.VisionPro.Caliper;


namespace Oblelor.VisionControls
{
    /// <summary>
    /// A flat list of interactive graphics gathered from a VisionPro record tree. It is used as the
    /// shape set for a mark display.
    /// </summary>
    public class MarkShapes
    {
        private List<ICogGraphicInteractive> shapes = new List<ICogGraphicInteractive>();

        public MarkShapes()
        {
        }

        /// <summary>
        /// Builds the list at once from every graphic found under the record.
        /// </summary>
        public MarkShapes(ICogRecord record)
        {
            addGraphicsContents(record);
        }

        /// <summary>
        /// Index range is 0 to Count - 1, and List&lt;T&gt; throws outside it.
        /// </summary>
        public ICogGraphicInteractive this[int i]
        {
            get { return shapes[i]; }
        }

        public int Count
        {
            get { return shapes.Count; }
        }

        /// <summary>
        /// Method to clear all shapes
        /// </summary>
        public void Clear()
        {
            shapes.Clear(); // clear all elements
        }

        /// <summary>
        /// Method to add graph parameter
        /// </summary>
        /// <param name="sh">A graph parameter to want to add</param>
        public void Add(ICogGraphicInteractive sh)
        {
            shapes.Add(sh);
        }

        /// <summary>
        /// Method to add graph parameter
        /// </summary>
        /// <param name="record">A graph parameter to want to add</param>
        public void Add(ICogRecord record)
        {
            addGraphicsContents(record);
        }

        /// <summary>
        /// Method to set a graph parameter array from a record parameter
        /// </summary>
        /// <param name="parentRecord">A Cog-graph record</param>
        private void addGraphicsContents(ICogRecord parentRecord)
        {
            // Walks every subrecord depth first. The parent's own Content is never read, only its
            // subrecords' content.
            for (int k = 0; k < parentRecord.SubRecords.Count; k++)
            {
                ICogRecord sr = parentRecord.SubRecords[k];
                // The ContentType check decides the cast. A single graphic goes in directly, and
                // collections are flattened into their elements.
                if (typeof(ICogGraphic).IsAssignableFrom(sr.ContentType))
                {
                    // If an individual graphic, then add it
                    if (sr.Content != null)
                    {
                        // This cast throws InvalidCastException if the graphic does not also
                        // implement ICogGraphicInteractive.
                        shapes.Add((ICogGraphicInteractive)(sr.Content));
                    }
                } // collection?
                else if (typeof(CogGraphicCollection).IsAssignableFrom(sr.ContentType))
                {
                    // If a regular graphic collection, then add all its elements.
                    if (sr.Content != null)
                    {
                        CogGraphicCollection gCol = (CogGraphicCollection)(sr.Content);
                        for (int i = 0; i < gCol.Count; i++)
                        {
                            // Each element of a plain graphic collection is cast the same way and
                            // fails in the same way on a non-interactive element.
                            shapes.Add((ICogGraphicInteractive)(gCol[i]));
                        }
                    }
                }
                else if (typeof(CogGraphicInteractiveCollection).IsAssignableFrom(sr.ContentType))
                {
                    // If an interactive graphic collection, then add all its elements.
                    if (sr.Content != null)
                    {
                        CogGraphicInteractiveCollection gICol = (CogGraphicInteractiveCollection)(sr.Content);
                        for (int i = 0; i < gICol.Count; i++)
                        {
                            shapes.Add(gICol[i]);
                        }
                    }
                }
                // recurse over any subrecords looking for more graphics.
                addGraphicsContents(sr);
            }
        }
    }
}
