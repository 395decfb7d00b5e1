namespace Oblelor.McLibs { }
