namespace Oblelor.Tests.VisionControls
{
    // taken by p004b (tests being written)
}
