/*
 * Holds how a hyperlink is drawn: a text colour, a background colour and an underline style, set
 * through a constructor or property. Empty colours and the None style mean unset, and IsChanged
 * reports whether any of them is set.
 */
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

namespace QuasaVex.TextMarkup
{
  public class HyperlinkStyle
  {
    private Color mTextColor;
    private Color mBackColor;
    private eHyperlinkUnderlineStyle mUnderlineStyle;
 
    public HyperlinkStyle() 
    {
      mTextColor= Color.Empty;
      mBackColor = Color.Empty;
      mUnderlineStyle = eHyperlinkUnderlineStyle.None;
    }
 
    /// <summary>
    /// The background colour keeps its default value, which equals Color.Empty, so it counts as
    /// unset.
    /// </summary>
    public HyperlinkStyle(Color textColor, eHyperlinkUnderlineStyle underlineStyle) 
    {
      mTextColor= textColor;
      mUnderlineStyle = underlineStyle;
    }
 
    public HyperlinkStyle(Color textColor, Color backColor, eHyperlinkUnderlineStyle underlineStyle) 
    {
      mTextColor= textColor;
      mBackColor = backColor;
      mUnderlineStyle = underlineStyle;
    }
 
    public Color TextColor
    {
      get {return mTextColor;}
      set 
      {
        if(mTextColor!=value)
        {
          mTextColor=value;
        }
      }
    }
 
    public Color BackColor
    {
      get {return mBackColor;}
      set 
      {
        if(mBackColor!=value)
        {
          mBackColor=value;
        }
      }
    }
 
    public eHyperlinkUnderlineStyle UnderlineStyle
    {
      get {return mUnderlineStyle;}
      set 
      {
        if(mUnderlineStyle!=value)
        {
          mUnderlineStyle=value;
        }
      }
    }
 
    /// <summary>
    /// True when any value differs from its unset default; a red text colour alone makes it true.
    /// </summary>
    public bool IsChanged
    {
      get{return !mTextColor.IsEmpty || !mBackColor.IsEmpty || mUnderlineStyle!=eHyperlinkUnderlineStyle.None;}
    }
  }
}
