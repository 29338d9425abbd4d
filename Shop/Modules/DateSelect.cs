/*
 * Renders a date picker made of day, month and year lists plus two hidden fields, and reads the
 * chosen date back on postback. OnPreRender registers one script block holding daysinmonth and
 * setdays. Render writes the lists with an onchange call to setdays and ends with an inline call,
 * so the hidden fields are filled as soon as the markup loads. setdays trims or extends the day
 * list to the month's length, then writes the date in DateMode format to the field named UniqueID
 * and in MM/dd/yyyy to the "_string" field. LoadPostData parses that second field, or the three
 * lists as a fallback, into DatePicked, which Render uses to mark the selected options.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections.Specialized;

namespace Quaretix.InShop.Modules{
	[DefaultProperty("Text"), 
	ToolboxData("<{0}:DateSelect runat=server></{0}:DateSelect>"),
	]
	public class DateSelect : WebControl,IPostBackDataHandler{
   private string _DatePickedToString;
   /// <summary>
   /// The year range defaults to two years either side of the current year, taken when the control
   /// is created; Render lists every year from BeginYear to EndYear inclusive.
   /// </summary>
   private int _BeginYear = DateTime.Today.Year-2;
   private int _EndYear = DateTime.Today.Year+2;
   /// <summary>
   /// Passed unchanged to setdays: 1 gives MM/dd/yyyy, 2 dd/MM/yyyy, 3 yyyyMMdd and 4 the browser's
   /// GMT string, so the default yields e.g. "20240315".
   /// </summary>
   private int _DateMode = 3;
   /// <summary>
   /// In Render, 2 puts the day list before the month list; any other value puts the month first.
   /// </summary>
   private int _DisplayMode = 2;
   private int _SelMonth = DateTime.Today.Month;
   private int _SelDay = DateTime.Today.Day;
   private int _SelYear = DateTime.Today.Year;
   private string _SelDateConvert;
   private DateTime _DatePicked = DateTime.Today;

   [
   Bindable(true),    
   Category("Returned Values"),
   DefaultValue(""),
   Description("Vraci vybrane datum jako retezec")
   ]
   public string DatePickedToString {
    get {
     return _DatePickedToString;
    }
   }

   /// <summary>
   /// Returns false on every path, so the page never calls RaisePostDataChangedEvent and the
   /// control raises no change event.
   /// </summary>
   public bool LoadPostData(string postDataKey, NameValueCollection values){       
    _DatePickedToString = values[this.UniqueID.ToString()];
    _SelDateConvert = values[this.UniqueID.ToString()+"_string"];
    // mm/dd/yyyy is read as such whatever the server's culture. Where the script did not run (the
    // hidden fields are empty), the date comes from the three lists; with neither, the date stays.
    DateTime posted;
    if (DateTime.TryParseExact(_SelDateConvert, "MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out posted))
     _DatePicked = posted.Date;
    else {
     int y, m, d;
     if (int.TryParse(values[this.UniqueID+"_year"], out y) && int.TryParse(values[this.UniqueID+"_month"], out m) && int.TryParse(values[this.UniqueID+"_day"], out d)
       && y >= 1 && y <= 9999 && m >= 1 && m <= 12 && d >= 1)
      _DatePicked = new DateTime(y, m, Math.Min(d, DateTime.DaysInMonth(y, m)));
    }
    return false;  
   }

   public void RaisePostDataChangedEvent(){
   }   

   [
   Bindable(true),
   Category("Returned Values"),
   DefaultValue(""),
   Description("Nastavi / vrati vybrane datum (datetime)")
   ]
   public DateTime DatePicked {
    get {
     return _DatePicked;
    }
    set {
     _DatePicked = value;
    }
   }
   
   [
   Bindable(false),
   Category("Returned Values"),
   DefaultValue(""),
   Description("Vrati vybrany mesic (int)")
   ]
   public int Month{
    get {
     return _DatePicked.Month;
    }
   }

    [
   Bindable(false),
   Category("Returned Values"),
   DefaultValue(""),
   Description("Vrati vybrany den (int)")
   ]
   public int Day {
    get {
     return _DatePicked.Day;
    }
   }

   [
   Bindable(false),
   Category("Returned Values"),
   DefaultValue(""),
   Description("Vrati vybrany rok (int)")
   ]
   public int Year {
    get {
     return _DatePicked.Year;
    }
   }

   [
   Bindable(true),
   Category("Settings"),
   DefaultValue(""),
   Description("Pocatecni zobrazovany rok")
   ]
   public int BeginYear {
    get {
     return _BeginYear;
    }
    set {
     _BeginYear = value;
    }
   }

   [
   Bindable(true),
   Category("Settings"),
   DefaultValue(""),
   Description("Konecny zobrazovany rok")
   ]
   public int EndYear {
    get {
     return _EndYear;
    }
    set {
     _EndYear = value;
    }
   }

   [
   Bindable(true),
   Category("Settings"),
   DefaultValue(""),
   Description("Nastavi / vrati format vybraneho data (DatePickedToString)"+
    "- (MM/DD/YYYY || DD/MM/YYYY || YYYYMMDD)")
   ]
   public int DateMode {
    get {
     return _DateMode;
    }
    set {
     _DateMode = value;
    }
   }

   [
   Bindable(true),
   Category("Settings"),
   DefaultValue(""),
   Description("Nastavi / vrati format zobrazovaneho data na strance (MM/DD/YYYY || DD/MM/YYYY)")
   ]
   public int DisplayMode {
    get {
     return _DisplayMode;
    }
    set {
     _DisplayMode = value;
    }
   }

   /// <summary>
   /// Returns " SELECTED" on a match, which is appended inside the option tag; otherwise returns an
   /// empty string.
   /// </summary>
   private string CheckSelected(int current_selection, int compair_selection){
    if (current_selection == compair_selection) {
    return " SELECTED";
    } else return "";
   }

   protected override void Render(HtmlTextWriter output)
   {
    string UIdVar = this.UniqueID.ToString();
    string DefSelected = "";
    // Colons are swapped for "$" in the script argument; setdays turns each "$" into the
    // separator of UniqueID (IdSeparator) before looking up elements.
    string SelectEvent = " onChange=\"setdays('"+UIdVar.Replace(":","$")+"',"+_DateMode.ToString()+")\"";
    // Uses UniqueID unchanged, unlike the onchange handler, and is written after the lists so the
    // elements exist when it runs.
    string CloseDateScrip = "<script language=javascript>setdays('"+UIdVar+"',"+_DateMode.ToString()+")</script>";
    string ElLook = "";
    string ElClass = "";
    string Style_Name = "";
    int Style_Count = Style.Count;
    // Each entry of the Style collection is flattened to "key: value; " and, when any exist,
    // applied to a wrapping div that is closed after the hidden fields.
    foreach(string key in Style.Keys){
     Style_Name = Style[key].ToString();
     ElClass = ElClass + key +": "+Style_Name+"; ";
    }
    StringBuilder FinalHtml = new StringBuilder();
    if (ElClass != "") {
     FinalHtml.Append("<div style=\""+ElClass+"\">");
    }
    string pColor = "";
    if (ForeColor != System.Drawing.Color.Empty) {
     pColor = ForeColor.Name;
     if (pColor != "") {
      // For a colour that is neither named nor a system colour, Name is the eight-digit ARGB hex,
      // so "ff1a2b3c" becomes "#1a2b3c" with the alpha dropped.
      if (!ForeColor.IsNamedColor && !ForeColor.IsSystemColor) {
       pColor = "#" + pColor.Substring(2,6);
      }
     }
    }
    string bColor = "";
    if (BackColor != System.Drawing.Color.Empty) {
     bColor = BackColor.Name;
     if (bColor != "") {
      if (!BackColor.IsNamedColor && !BackColor.IsSystemColor) {
       bColor = "#" + bColor.Substring(2,6);
      }
     }
    }
    string fName = Font.Name;
    string fSize = Font.Size.ToString();
    string cName = CssClass;
    bool fItalic = Font.Italic;
    bool fBold = Font.Bold;
    bool fUline =  Font.Underline;
    bool fOline = Font.Overline;
    bool fStrik = Font.Strikeout;
    string deco  = "";
    if (fUline || fOline || fStrik) {
     deco = "TEXT-DECORATION: ";
     if (fUline) {deco += "underline ";}
     if (fOline) {deco += "overline ";}
     if (fStrik) {deco += "strikeout ";}
     deco += ";";
    }
    if (cName != "") {
     cName = " class=\""+cName+"\"";
    }
    // ElLook is one style attribute plus an optional class attribute, reused on all three lists so
    // they look alike.
    ElLook = " style=\"";
    if (fName !="") {ElLook = ElLook+"FONT-FAMILY: "+fName+";";}
    if (fSize !="") {ElLook = ElLook+"FONT-SIZE: "+fSize+";";}
    if (fItalic) {ElLook += "FONT-STYLE: italic;";}
    if (fBold) {ElLook += "FONT-WEIGHT: bold;";}
    if (pColor !="") {ElLook = ElLook+"COLOR: "+pColor+";";}
    if (bColor !="") {ElLook = ElLook+"BACKGROUND-COLOR: "+bColor+";";}
    if (deco != "") {ElLook += deco;}
    ElLook = ElLook+"\""+cName;		
    _SelMonth = _DatePicked.Month;
    _SelDay = _DatePicked.Day;
    _SelYear = _DatePicked.Year;
    // Walks day by day from the picked date until the month changes; the last day seen is the
    // month's length. Example: 10 February 2024 stops after the 29th, so numDays is 29.
    DateTime curDate = _DatePicked.Date;
    int numDays = 0;
    while (_SelMonth == curDate.Month) {
     numDays = curDate.Day;
     curDate = curDate.AddDays(1);
    }
    StringBuilder MonthSelect = new StringBuilder();
    StringBuilder DaysSelect = new StringBuilder();
    MonthSelect.Append("\r\n<select name=\""+UIdVar+"_month\" id=\""+UIdVar+"_month\""+SelectEvent+ElLook+">\r\n");
    DefSelected = CheckSelected(1,_SelMonth);
    MonthSelect.Append("<option value=1"+DefSelected+">1</option>\r\n");
    DefSelected = CheckSelected(2,_SelMonth);
    MonthSelect.Append("<option value=2"+DefSelected+">2</option>\r\n");
    DefSelected = CheckSelected(3,_SelMonth);
    MonthSelect.Append("<option value=3"+DefSelected+">3</option>\r\n");
    DefSelected = CheckSelected(4,_SelMonth);
    MonthSelect.Append("<option value=4"+DefSelected+">4</option>\r\n");
    DefSelected = CheckSelected(5,_SelMonth);
    MonthSelect.Append("<option value=5"+DefSelected+">5</option>\r\n");
    DefSelected = CheckSelected(6,_SelMonth);
    MonthSelect.Append("<option value=6"+DefSelected+">6</option>\r\n");
    DefSelected = CheckSelected(7,_SelMonth);
    MonthSelect.Append("<option value=7"+DefSelected+">7</option>\r\n");
    DefSelected = CheckSelected(8,_SelMonth);
    MonthSelect.Append("<option value=8"+DefSelected+">8</option>\r\n");
    DefSelected = CheckSelected(9,_SelMonth);
    MonthSelect.Append("<option value=9"+DefSelected+">9</option>\r\n");
    DefSelected = CheckSelected(10,_SelMonth);
    MonthSelect.Append("<option value=10"+DefSelected+">10</option>\r\n");
    DefSelected = CheckSelected(11,_SelMonth);
    MonthSelect.Append("<option value=11"+DefSelected+">11</option>\r\n");
    DefSelected = CheckSelected(12,_SelMonth);
    MonthSelect.Append("<option value=12"+DefSelected+">12</option>\r\n");
    MonthSelect.Append("</select>\r\n");
    DaysSelect.Append("\r\n<select name=\""+UIdVar+"_day\" id=\""+UIdVar+"_day\""+SelectEvent+ElLook+">\r\n");
    // Options run from 1 to numDays; labels are padded to two digits ("05") while values stay
    // unpadded ("5"), which is what LoadPostData's fallback parses.
    for (int a=1; a < (numDays+1); a++) {
     string SelDay = a.ToString();
     if (SelDay.Length == 1) {
      SelDay = "0"+SelDay;
     } 
     DefSelected = CheckSelected(a,_SelDay);
     DaysSelect.Append("<option value="+a.ToString()+DefSelected+">"+SelDay+"</option>\r\n");
    }
    DaysSelect.Append("</select>\r\n");
    if (_DisplayMode == 2) {
     FinalHtml.Append(DaysSelect);
     FinalHtml.Append(MonthSelect);
    } else {
     FinalHtml.Append(MonthSelect);
     FinalHtml.Append(DaysSelect);
    }
    FinalHtml.Append("\r\n<select name=\""+UIdVar+"_year\" id=\""+UIdVar+"_year\""+SelectEvent+ElLook+">\r\n");
    // If the picked year lies outside BeginYear..EndYear, no year option is marked selected.
    for (int b=_BeginYear; b <= _EndYear; b++) {
     string YearLabel = b.ToString();
     DefSelected = CheckSelected(b,_SelYear);
     FinalHtml.Append("<option value="+b.ToString()+DefSelected+">"+b.ToString()+"</option>\r\n");
    }
    FinalHtml.Append("</select>\r\n");
    // The lists and both hidden fields carry their names as ids too, since the script finds them
    // through getElementById.
    FinalHtml.Append("\r\n<input type=hidden name=\""+UIdVar+"\" id=\""+UIdVar+"\">\r\n");
    FinalHtml.Append("\r\n<input type=hidden name=\""+UIdVar+"_string\" id=\""+UIdVar+"_string\">\r\n");
    if (ElClass != "") {
     FinalHtml.Append("</div>");
    }
    // The inline setdays call comes last, after the wrapping div, when all five elements are
    // already in the page.
    FinalHtml.Append(CloseDateScrip);
    output.Write(FinalHtml.ToString());
   }//Render

   /// <summary>
   /// Registered under one type and key, so several pickers on a page share a single copy of the
   /// functions.
   /// </summary>
   protected override void OnPreRender(EventArgs e) {
    StringBuilder JSfunctions = new StringBuilder();
    JSfunctions.Append("\r\n<SCRIPT LANGUAGE=javascript>\r\n");
    // Starts at the first of the month and jumps 2332800000 ms (27 days) to the 28th. It then adds
    // a day at a time, counting up from 28 until the month changes. January reaches 1 February on
    // the fourth step, having counted 29, 30 and 31, so it returns 31. The result is capped at 31.
    JSfunctions.Append("function daysinmonth(lnMonth,lnYear) {\r\n");
    JSfunctions.Append("var dt1, cmn1, cmn2, dtt, lflag, dycnt, lmn;\r\n");
    JSfunctions.Append("lmn = lnMonth-1;\r\n");
    JSfunctions.Append("dt1 = new Date(lnYear,lmn,1);\r\n");
    JSfunctions.Append("cmn1 = dt1.getMonth();\r\n");
    JSfunctions.Append("dtt=dt1.getTime()+2332800000;\r\n");
    JSfunctions.Append("lflag = true;\r\n");
    JSfunctions.Append("dycnt=28;\r\n");
    JSfunctions.Append("while (lflag) {\r\n");
    JSfunctions.Append("   dtt = dtt + 86400000;\r\n");
    JSfunctions.Append("   dt1.setTime(dtt);\r\n");
    JSfunctions.Append("   cmn2 = dt1.getMonth();\r\n");
    JSfunctions.Append("   if (cmn1!=cmn2) {\r\n");
    JSfunctions.Append("      lflag = false; }\r\n");
    JSfunctions.Append("   else {dycnt = dycnt + 1}}\r\n");
    JSfunctions.Append("if (dycnt > 31) {dycnt = 31}\r\n");
    JSfunctions.Append("return dycnt;\r\n");
    JSfunctions.Append("}\r\n");
    JSfunctions.Append("\r\n");
    // The "$" characters put into the handler are turned back into IdSeparator so the ids match
    // what Render wrote.
    JSfunctions.Append("function setdays(sobjname, datemode){\r\n");
    JSfunctions.Append("sobjname = sobjname.split(\"$\").join(\"" + IdSeparator + "\");\r\n");
    JSfunctions.Append("var dobj = document.getElementById(sobjname + \"_day\");\r\n");
    JSfunctions.Append("var mobj = document.getElementById(sobjname + \"_month\");\r\n");
    JSfunctions.Append("var yobj = document.getElementById(sobjname + \"_year\");\r\n");
    JSfunctions.Append("var hobj = document.getElementById(sobjname);\r\n");
    JSfunctions.Append("var hobjconv = document.getElementById(sobjname + \"_string\");\r\n");
    JSfunctions.Append("var monthdays = daysinmonth(mobj.options[mobj.selectedIndex].value,yobj.options[yobj.selectedIndex].value);\r\n");
    JSfunctions.Append("var selectdays = dobj.length;\r\n");
    JSfunctions.Append("var curdy = dobj.options[dobj.selectedIndex].value;\r\n");
    JSfunctions.Append("if (curdy.length==1) {curdy = \"0\"+curdy};\r\n");
    JSfunctions.Append("var curmn = mobj.options[mobj.selectedIndex].value;\r\n");
    JSfunctions.Append("if (curmn.length==1) {curmn = \"0\"+curmn};\r\n");
    JSfunctions.Append("var curyr = yobj.options[yobj.selectedIndex].value;\r\n");
    // Removes day options from the end, or appends new ones numbered on from the current count,
    // until the list length equals the number of days in the month.
    JSfunctions.Append("if (selectdays > monthdays) {\r\n");
    JSfunctions.Append("   for (var dlp=selectdays; dlp > monthdays; dlp--) {\r\n");
    JSfunctions.Append("       dobj.options[dlp-1] = null }}\r\n");
    JSfunctions.Append("else if (monthdays > selectdays) {\r\n");
    JSfunctions.Append("   for (var dlp=selectdays; dlp < monthdays; dlp++) {\r\n");
    JSfunctions.Append("       dobj.options[dlp] = new Option(dlp+1,dlp+1); }}\r\n");
    // If the selected day no longer exists, e.g. 31 after switching to April, the last day becomes
    // selected and is used in both strings.
    JSfunctions.Append("if (curdy > monthdays) {\r\n");
    JSfunctions.Append("   dobj.options[monthdays-1].selected = true;\r\n");
    JSfunctions.Append("   curdy = monthdays; }\r\n");
    // This MM/dd/yyyy string goes to the "_string" field whatever DateMode is, and it is the one
    // LoadPostData parses.
    JSfunctions.Append("var curdateconv = curmn+\"/\"+curdy+\"/\"+curyr;\r\n");
    JSfunctions.Append("if (datemode==1) {\r\n");
    JSfunctions.Append("   var curdate = curmn+\"/\"+curdy+\"/\"+curyr }\r\n");
    JSfunctions.Append("else if (datemode==2) {\r\n");
    JSfunctions.Append("   var curdate = curdy+\"/\"+curmn+\"/\"+curyr }\r\n");
    JSfunctions.Append("else if (datemode==3) {\r\n");
    JSfunctions.Append("   var curdate = curyr+curmn+curdy }\r\n");
    JSfunctions.Append("else if (datemode==4) {\r\n");
    JSfunctions.Append("   var cdate = new Date(curyr,curmn-1,curdy);\r\n");
    JSfunctions.Append("   var curdate = cdate.toGMTString(); }\r\n");
    JSfunctions.Append("hobj.value = curdate;\r\n");
    JSfunctions.Append("hobjconv.value = curdateconv;\r\n");
    JSfunctions.Append("}\r\n");
    JSfunctions.Append("</SCRIPT>\r\n");
    JSfunctions.Append("\r\n");
    Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "date_picker", JSfunctions.ToString());
   }
  }
}
