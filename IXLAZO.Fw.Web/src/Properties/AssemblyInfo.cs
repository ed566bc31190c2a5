using System.Web.UI;

// 二重登録防止スクリプト(PreventDoubleSubmitImpl が WebResource.axd 経由で出力します)
[assembly: WebResource("IXLAZO.Fw.Web.Scripts.PreventDoubleSubmitImpl.js", "text/javascript")]
