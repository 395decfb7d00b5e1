// Stands in for Cognex VisionPro (Cognex.VisionPro.Exceptions): the parts import this namespace but name nothing in
// it; this one type gives the namespace to the compiler.
using System;

namespace Cognex.VisionPro.Exceptions
{
    public class CogException : Exception
    {
        public CogException(string message) : base(message) { }
    }
}
