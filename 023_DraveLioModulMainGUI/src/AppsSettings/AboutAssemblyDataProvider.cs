  using System;
using System.Reflection;
using System.Windows;
using System.Windows.Data;
using System.Xml;
using DraveLio.Interfaces.V1;

namespace DraveLio.Modul.MainGUI.AppsSettings
{

  // AboutAssemblyDataProvider
  public class AboutAssemblyDataProvider : IAboutDataProvider
  {
    #region Methoden

    private string CalculatePropertyValue<T>(string propertyName,  string xpathQuery)
    {
      string returnValue="";

      // first try to get resource string from XmlDataProvider
      returnValue = this.GetLogicalResourceString(xpathQuery);
      if (!string.IsNullOrEmpty(returnValue) || !string.IsNullOrEmpty(returnValue))
        return returnValue;

      // then try get by attribute
      object[] customAttributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(T), false);
      // Only the first attribute found is used, and inherited attributes are not searched because
      // the second argument is false.
      if (customAttributes.Length > 0)
      {
        T attr = (T) customAttributes[0];
        PropertyInfo pi = attr.GetType().GetProperty(propertyName, BindingFlags.Instance | BindingFlags.Public);
        if (pi != null)
          returnValue = pi.GetValue(customAttributes[0], null) as string;
      }

      return returnValue;
    }

    protected virtual string GetLogicalResourceString(string xpathQuery)
    {
      string returnValue="";

      XmlDocument doc = this.ResourceXmlDocument;
      if (doc != null)
      {
        XmlNode node = doc.SelectSingleNode(xpathQuery);
        if (node != null)
        {
          if (node is XmlAttribute)
            returnValue = node.Value;
          else
            returnValue = node.InnerText;
        }
      }

      return returnValue;
    }

    public string AppVersion
    {
      get
      {
        return "4.2.9";
      }
    }
    /// <summary>
    /// Picks the offline or online text depending on AppDataContext.IsNetworkDeployed. Any
    /// exception is written to the debug output and yields "".
    /// </summary>
    public string DialogProVersionTyp
    {
      get
      {
        try
        {
          if (!AppDataContext.IsNetworkDeployed)
            return Core.Resources.Resources.TextDialogVersionTypOffline;
          return Core.Resources.Resources.TextDialogVersionTypOnline;
        }
        catch (Exception exception)
        {
          System.Diagnostics.Debug.WriteLine("Exception: DialogVersionTyp->:" + exception.Message);
        }
        return "";
      }
    }

    #endregion

    #region Members

    /// <summary>
    /// Default resource key under which an XmlDataProvider is searched for in the application
    /// resources.
    /// </summary>
    private const                     string         DEFAULT_ABOUT_PROVIDER_KEY="aboutProvider";

    // PropertyNames
    private const                     string         PROPERTY_NAME_TITLE       ="Title";
    private const                     string         PROPERTY_NAME_DESCRIPTION ="Description";
    private const                     string         PROPERTY_NAME_PRODUCT     ="Product";
    private const                     string         PROPERTY_NAME_COPYRIGHT   ="Copyright";
    private const                     string         PROPERTY_NAME_COMPANY     ="Company";

    // XPath query root
    private const                     string         X_PATH_ROOT       ="ApplicationInfo/";

    // XPath queries
    private const                     string         X_PATH_TITLE      ="ApplicationInfo/Title";
    private const                     string         X_PATH_VERSION     ="ApplicationInfo/Version";
    private const                     string         X_PATH_DESCRIPTION="ApplicationInfo/Description";
    private const                     string         X_PATH_PRODUCT    ="ApplicationInfo/Product";
    private const                     string         X_PATH_COPYRIGHT  ="ApplicationInfo/Copyright";
    private const                     string         X_PATH_COMPANY    ="ApplicationInfo/Company";
    private const                     string         X_PATH_LINK       ="ApplicationInfo/Link";
    private const                     string         X_PATH_LINK_URI   ="ApplicationInfo/Link/@Uri";

    private XmlDocument               _xmlDoc;
    private string                    _resourceKey= DEFAULT_ABOUT_PROVIDER_KEY;

    #endregion

    #region IAboutDataProvider impl.
    public             string          ResourceKey
    {
      get { return this._resourceKey; }
      set { this._resourceKey = value; }
    }

    public             string          Title       => "DraveLio Pro";

    public             string          Version     => "4.2.9";

    public             string          Description
    {
      get
      {
        return Core.Resources.Resources.AppTextBrarerixAboutDialogSoftwareDescription;
      }
    }

    public             string          Product
    {
      get
      {
        return AppConfigInfo.FullVersionName;
      }
    }

    public             string          Copyright
    {
      get
      {
        return this.CalculatePropertyValue<AssemblyCopyrightAttribute>(PROPERTY_NAME_COPYRIGHT, X_PATH_COPYRIGHT);
      }
    }

    public             string          Company
    {
      get
      {
        return this.CalculatePropertyValue<AssemblyCompanyAttribute>(PROPERTY_NAME_COMPANY, X_PATH_COMPANY);
      }
    }

    public             string          LinkText
    {
      get
      {
        return Core.Resources.Resources.AppTextBrarerixAboutDialogLicenceTerm;
      }
    }

    public             string          LinkUri
    {
      get
      {
        return this.GetLogicalResourceString(X_PATH_LINK_URI);
      }
    }

    /// <summary>
    /// Resolves the document lazily. If no XmlDataProvider is registered under ResourceKey, or its
    /// Document is still null, _xmlDoc stays null and the next access tries again.
    /// </summary>
    protected virtual XmlDocument     ResourceXmlDocument
    {
      get
      {
        if (this._xmlDoc == null)
        {
          XmlDataProvider xdp = Application.Current.TryFindResource(ResourceKey) as XmlDataProvider;
          if (xdp != null)
            this._xmlDoc = xdp.Document;
        }
        return this._xmlDoc;
      }
    }

    #endregion
  }
}
