/*
 * Names the e-mail services offered as choices, from Hotmail (0) to Other (4).
 */
namespace BrileTor.PhotoBrowser
{	
    public enum Email {Hotmail,MicrosoftOutlook,OutlookExpress,Gmail,Other};
}
