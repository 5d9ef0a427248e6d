namespace ObnoNix
{
    /// <summary>
    /// Layout values that depend on OS version, language and text direction.
    /// </summary>
    public interface ILayoutManager
    {
        bool IsWindows7 { get; }

        int ImageOrientation { get; }

        string Alignment { get; }

        string ArrowMargin { get; }

        string LinkTextMargin { get; }

        int LinkTextWidth { get; }
    }
}
