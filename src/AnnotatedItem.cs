/*
 * Extends a flag setting with an annotation kept beside the inherited file and display paths. It
 * renders the display path and the annotation together through a resource format string.
 */
using System;
using System.Globalization;

/// <summary>
/// Setting entry that carries an optional annotation
/// </summary>
public sealed class AnnotatedItem : FlagSetting
{
    private string Annotation;

    public AnnotatedItem() { }
    public AnnotatedItem(string filepath, string displaypath) : base(filepath, displaypath) { }
    public AnnotatedItem(string filepath, string displaypath, string annotation) : base(filepath, displaypath) { Annotation = annotation; }

    public string GetAnnotation() { return Annotation; }
    public void SetAnnotation(string value) { Annotation = value; }

    public override string ToString()
    {
        // A line break is passed only when both the display path and the annotation are non-empty,
        // so a lone part prints without a stray separator; null parts become empty strings.
        return string.Format(CultureInfo.CurrentCulture, StringResources.GetResourceString(-1661661558),
            GetDisplayPath() ?? string.Empty,
            !string.IsNullOrEmpty(GetDisplayPath()) && !string.IsNullOrEmpty(Annotation) ? Environment.NewLine : string.Empty,
            Annotation ?? string.Empty);
    }
}
