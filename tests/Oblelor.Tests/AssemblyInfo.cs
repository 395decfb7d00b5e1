using Xunit;

// libgdiplus は複数の UI スレッドから同時に描くと落ちるため、テストは順に走らせる。
[assembly: CollectionBehavior(DisableTestParallelization = true)]
