/*
 * Holds two plain data carriers: event arguments naming the previously and newly checked button in
 * an option group, with a writable Cancel flag, and a bundle of drawing state for a bubble button.
 */
using System;
using System.Drawing;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Drawing.Drawing2D;
using System.Windows.Forms.Design;
namespace QuasaVex {
  public class OptionGroupChangingEventArgs:EventArgs {
    /// <summary>
    /// Public and writable, unlike the two readonly buttons; the constructor sets it false.
    /// </summary>
    public bool Cancel;
    public readonly ButtonItem NewChecked;
    public readonly ButtonItem OldChecked;
    [MethodImpl(MethodImplOptions.NoInlining )]
    public OptionGroupChangingEventArgs(ButtonItem oldchecked, ButtonItem newchecked) { 
      Cancel=false; 
      NewChecked=newchecked; 
      OldChecked=oldchecked; 
    }
  }
  public class BubbleButtonDisplayInfo {
[MethodImpl(MethodImplOptions.NoInlining )]
    public BubbleButtonDisplayInfo() { 
      Graphics=null; 
      Button=null; 
      BubbleBar=null; 
      Magnified=false; 
      Alignment=eBubbleButtonAlignment.Bottom; 
    }
    public Graphics Graphics;
    public BubbleButton Button;
    public BubbleBar BubbleBar;
    public bool Magnified;
    public eBubbleButtonAlignment Alignment;
  }
}
