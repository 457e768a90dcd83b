/*
 * Base user control for product edit frames, holding a flag that subclasses read through
 * EventsAllowed to decide whether to react to control events. SuspendEvents and ResumeEvents
 * switch it, and it starts false until ResumeEvents is called.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace QuareTix.GeoTSol;

public class ProductFrame : UserControl, IProductFrame
{
    private bool _eventsAllowed;
    private IContainer components;

    protected bool EventsAllowed
    {
        get => _eventsAllowed;
        private set => _eventsAllowed = value;
    }

    protected ProductFrame()
    {
        InitializeComponent();
    }

    public virtual bool Editable { set { } }

    public void SuspendEvents() => EventsAllowed = false;

    public void ResumeEvents() => EventsAllowed = true;

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
            components.Dispose();
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        var resources = new ComponentResourceManager(typeof(ProductFrame));
        SuspendLayout();
        resources.ApplyResources(this, "");
        AutoScaleMode = AutoScaleMode.Font;
        Name = "";
        ResumeLayout(false);
    }
}
