using System.ComponentModel;

namespace PDFConvert.WinForm
{
  /// <summary>
  /// Carries the target URL and frame name of a navigation. Being CancelEventArgs, a handler can
  /// set Cancel to stop it. Both values are fixed at construction.
  /// </summary>
  public class WebBrowserExtendedNavigatingEventArgs : CancelEventArgs
  {

    #region ============================================================ Members

    // [Fields]

    private string _Url;
    private string _Frame;

    #endregion


    #region ============================================================ Properties

    // [Properties]

    /// <summary>
    /// Gets the Url property.
    /// </summary>
    public string Url
    {
      get { return _Url; }
    }

    /// <summary>
    /// Gets the Frame property.
    /// </summary>
    public string Frame
    {
      get { return _Frame; }
    }

    #endregion
    #region ------------------------------------------------------------ Constructions

    /// <summary>
    /// Initializes a new instance of the <see>
    ///                                       <cref>WebBrowserExtendedNavigatingEventArgs</cref>
    ///                                     </see>
    ///  class.
    /// </summary>
    /// <param name="url">
    /// </param>
    /// <param name="frame">
    /// </param>
    public WebBrowserExtendedNavigatingEventArgs(string url, string frame)
    {

      // copy params
      this._Url = url;
      this._Frame = frame;
    }

    #endregion

  }
}
