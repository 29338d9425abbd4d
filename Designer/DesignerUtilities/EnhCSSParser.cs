/*
 * Merges a base stylesheet and an own stylesheet, each held by a CSSParser, into one editable
 * model of at-rules and styles, with lookup tables for styles and elements. Assigning OriginalCss
 * or OwnCss runs Parse, which clears the model and rebuilds it: base entries are copied in first,
 * then own entries are merged into equal-named ones or appended. Edits go through CreateElement,
 * SetElementData, ApplyChanges and the delete and import methods, which update the list and the
 * tables together. ExportCss writes the whole model as CSS text, while DifCss, GetDifStyles and
 * GetDifRules yield only what differs from the base sheet. Config and options XML are carried
 * inside comment entries of the style list.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Quaretix.InShop.Designer.DesignerUtilities {
    public class EnhCSSParser {

        /// <summary>
        /// Parser for the base sheet. It is null when no base is loaded, and many members switch
        /// between a diff mode and an own-only mode on that test.
        /// </summary>
        private CSSParser _OriginalCSSParser = null;
        /// <summary>
        /// Parser for the own sheet. Once the OwnCss setter creates it, nothing in this class sets
        /// it back to null.
        /// </summary>
        private CSSParser _OwnCSSParser = null;
        /// <summary>
        /// Holds the exception caught by the most recent ImportData call, or null after an import
        /// that did not throw.
        /// </summary>
        private Exception _LastError = null;
        private string _DifCss;
        /// <summary>
        /// Keyed by the exact style name, using the default case-sensitive comparer. It holds only
        /// Style entries, never comments.
        /// </summary>
        private Dictionary<string, BaseStyle> stylesTable = new Dictionary<string, BaseStyle>();
        /// <summary>
        /// Keyed by getElementKey, so keys are lowercased "style$$element". A later element with
        /// the same key replaces the earlier one.
        /// </summary>
        private Dictionary<string, BaseElement> elementsTable = new Dictionary<string, BaseElement>();

        /// <summary>
        /// Merged at-rules. After Parse, the copies of the base rules come first and the own rules
        /// follow.
        /// </summary>
        private List<BaseAtRule> atRules = new List<BaseAtRule>();
        /// <summary>
        /// Merged entries, comments included, in the order that GetInnerText writes them.
        /// </summary>
        private List<BaseStyle> styles = new List<BaseStyle>();
        public string OriginalCss
        {
            get {
                return _OriginalCSSParser == null ? string.Empty : _OriginalCSSParser.InnerText;
            }
            set {
                // An empty string drops the base parser, so the diff members and ImportData switch
                // to own-only mode.
                if( value == string.Empty ) _OriginalCSSParser = null;
                else  {
                    if( _OriginalCSSParser == null ) _OriginalCSSParser = new CSSParser();
                    _OriginalCSSParser.InnerText = value;
                }
                // Parse rebuilds the model from both parsers. Edits made earlier to copied base
                // entries are discarded.
                Parse();
            }
        }

        /// <summary>
        /// Unlike OriginalCss, an empty value keeps an own parser. Setting this property also
        /// reparses.
        /// </summary>
        public string OwnCss {
            get {
                return _OwnCSSParser == null ? string.Empty : _OwnCSSParser.InnerText;
            }
            set {
                if( _OwnCSSParser == null ) _OwnCSSParser = new CSSParser();
                _OwnCSSParser.InnerText = value;
                Parse();
            }
        }

        /// <summary>
        /// Checks the table for the exact name first, then falls back to a case-insensitive scan
        /// over every entry, comments included. Example: with "Body" stored, "body" misses the
        /// table but matches in the scan. GetStyle's fallback scan is case-sensitive, so the two
        /// methods do not accept the same names.
        /// </summary>
        public bool StyleExists( string name ) {
            bool result = false;
            if( stylesTable.ContainsKey( name ) ) return true;
            foreach( BaseStyle st in styles )
                if( st.Name.ToLower().CompareTo( name.ToLower() ) == 0 ) {
                    result = true;
                    break;
                }
            return result;
        }

        /// <summary>
        /// Tries the table, then scans for the first Style entry whose name matches exactly.
        /// Returns null when nothing matches.
        /// </summary>
        public BaseStyle GetStyle( string name ) {
            BaseStyle result = null;
            if( stylesTable.ContainsKey( name ) ) return stylesTable[name];
            foreach( BaseStyle st in styles )
                if( string.Compare(st.Name, name) == 0 && st.ElementType == StyleType.Style ) {
                    result = st;
                    break;
                }
            return result;
        }

        /// <summary>
        /// Matches by value on name, raw data and block data, and returns the stored rule object
        /// itself, or null.
        /// </summary>
        public BaseAtRule GetAtRule( BaseAtRule source ) {
            foreach( BaseAtRule rule in atRules ) {
                if( rule.Name == source.Name && rule.RawData == source.RawData && rule.BlockData == source.BlockData )
                    return rule;
            }
            return null;
        }

        /// <summary>
        /// Both parts are lowercased, so element lookups ignore case. Example: ("Body", "Color")
        /// gives "body$$color".
        /// </summary>
        private string getElementKey( string styleName, string elementName ) {
            return styleName.ToLower() + "$$" + elementName.ToLower();
        }

        /// <summary>
        /// A table hit answers at once. Otherwise the method scans the elements of the style that
        /// GetStyle finds, ignoring case.
        /// </summary>
        public bool ElementExists( string styleName, string elementName ) {
            bool result = false;
            string key = getElementKey( styleName, elementName );
            if( elementsTable.ContainsKey( key ) ) return true;
            BaseStyle st = GetStyle( styleName );
            if( st != null ) {
                foreach( BaseElement el in st.Elements )
                    if( el.Name.ToLower().CompareTo( elementName.ToLower() ) == 0 ) {
                        result = true;
                        break;
                    }
            }
            return result;
        }

        /// <summary>
        /// Consults only the table. An element that sits in a style's list but was never registered
        /// is not found here.
        /// </summary>
        public BaseElement GetElement( string styleName, string elementName ) {
            BaseElement result = null;
            string key = getElementKey( styleName, elementName );

            if( elementsTable.ContainsKey( key ) ) return elementsTable[key];

            return result;
        }

        public string GetElementData( string styleName, string elementName ) {
            return GetElementData( styleName, elementName, string.Empty );
        }

        /// <summary>
        /// A missing element yields defValue, or the empty string when defValue is null. A found
        /// element yields its RawValue unchanged.
        /// </summary>
        public string GetElementData( string styleName, string elementName, string defValue ) {
            string result = string.Empty;
            BaseElement el = GetElement( styleName, elementName );
            if( el != null ) result = el.RawValue;
            else if( defValue != null ) result = defValue;
            return result;
        }

        public string ConfigXMLInnerText {
            get {
                string result = string.Empty;
                // The base parser's config takes precedence over the own parser's config.
                if( _OriginalCSSParser != null ) result = _OriginalCSSParser.ConfigXMLInnerText;
                else if( _OwnCSSParser != null ) result = _OwnCSSParser.ConfigXMLInnerText;
                // An empty result becomes an empty CSS root, so callers always get an XML
                // fragment.
                if( result == string.Empty ) result = "<CSS></CSS>";
                return result;
            }
            set {
                // The value goes to one parser and also into the model's config comment, because
                // output is written from the model.
                if( _OriginalCSSParser != null ) _OriginalCSSParser.ConfigXMLInnerText = value;
                else if( _OwnCSSParser != null ) _OwnCSSParser.ConfigXMLInnerText = value;

                // Replaces the raw data of the first comment that holds both the opening and the
                // closing config tag. If no such comment exists, nothing is added to the model.
                for( int i = 0; i < styles.Count; i++ ) {
                    if( styles[i].ElementType == StyleType.Comment ) {
                        // The element name comes from the base parser, or from the own parser
                        // when only own CSS is loaded.
                        if( styles[i].RawData.Contains( "<" + ( _OriginalCSSParser ?? _OwnCSSParser ).ConfigXMLElementName + ">" ) &&
                            styles[i].RawData.Contains( "</" + ( _OriginalCSSParser ?? _OwnCSSParser ).ConfigXMLElementName + ">" ) ) {
                                styles[i].RawData = value;
                                break;
                        }
                    }
                }
            }
        }

        public string OptionsXMLInnerText {
            get {
                string result = string.Empty;
                // Options are read only from the own sheet.
                if( _OwnCSSParser != null ) {
                    result = _OwnCSSParser.OptionsXMLInnerText;
                }
                // A null or empty result falls back to an empty OPTIONS element.
                if( string.IsNullOrEmpty( result) ) result = "<OPTIONS></OPTIONS>";
                return result;
            }
            set {
                if( _OwnCSSParser != null ) {
                    _OwnCSSParser.OptionsXMLInnerText = value;
                }

                // cssPosition records the last comment seen with an opening config tag, so a new
                // options comment lands right after it. Example: config comment at index 2 gives
                // an insert at 3. When no config comment is found, the insert goes at 0.
                bool hasOptions = false;
                int cssPosition = -1;
                for( int i = 0; i < styles.Count; i++ ) {
                    if( styles[i].ElementType == StyleType.Comment ) {
                        if( styles[i].RawData.Contains( "<OPTIONS>" ) &&
                            styles[i].RawData.Contains( "</OPTIONS>" ) ) {
                                styles[i].RawData = value;
                                hasOptions = true;
                                break;
                        } else if( styles[i].RawData.Contains( "<" + ( _OriginalCSSParser ?? _OwnCSSParser ).ConfigXMLElementName + ">" ) ) {
                            cssPosition = i;
                        }
                    }
                }
                // The new options comment is created only when no comment holding both OPTIONS
                // tags was found.
                if( !hasOptions ) {
                    BaseStyle st = new BaseStyle();
                    st.ElementType = StyleType.Comment;
                    st.RawData = value;
                    styles.Insert( cssPosition + 1, st );
                }
            }
        }

        /// <summary>
        /// Copies the elements of newStyle into oldStyle, matching them by name. Existing elements
        /// get a new value and comment, and missing ones are added as new objects and registered.
        /// The result is true when a value changed or an element was added; a change of comment
        /// alone does not count. With markUnsavedChanges set, SavedValue is left alone, so it keeps
        /// its earlier value while RawValue moves on.
        /// </summary>
        private bool AppendToStyle( BaseStyle newStyle, BaseStyle oldStyle, bool markUnsavedChanges ) {
            bool changesExist = false;

            BaseElement oldEl;
            BaseElement newEl;
            foreach( BaseElement el in newStyle.Elements ) {
                oldEl = oldStyle.GetElement( el.Name );
                if( oldEl != null ) {
                    if( oldEl.RawValue != el.RawValue ) changesExist = true;
                    oldEl.RawValue = el.RawValue;
                    oldEl.Comment = el.Comment;
                    // An existing element takes the incoming SavedValue, while a new element on
                    // the other branch takes the incoming RawValue.
                    if( !markUnsavedChanges ) oldEl.SavedValue = el.SavedValue;
                } else {
                    newEl = new BaseElement();
                    newEl.Comment = el.Comment;
                    newEl.Name = el.Name;
                    newEl.RawValue = el.RawValue;
                    if( !markUnsavedChanges ) newEl.SavedValue = el.RawValue;
                    oldStyle.Elements.Add( newEl );
                    // Registered under oldStyle's name, so its key follows the merged style and
                    // not the source style.
                    addElementToTable( oldStyle.Name, newEl );
                    changesExist = true;
                }
            }
            return changesExist;
        }

        /// <summary>
        /// Inserts the element or overwrites it, so the most recently registered element for a key
        /// wins.
        /// </summary>
        private void addElementToTable( string styleName, BaseElement el ) {
            string key = getElementKey( styleName, el.Name );
            if( !elementsTable.ContainsKey( key ) ) elementsTable.Add( key, el );
            else elementsTable[key] = el;
        }

        public void SetElementData( string styleName, string elementName, string value ) {
            // Creates the style and the element when they are missing, so assigning always lands
            // in the model.
            BaseElement el = CreateElement( styleName, elementName );
            if( el != null ) el.RawValue = value;
        }

        public Exception LastError {
            get {
                return _LastError;
            }
        }

        /// <summary>
        /// With a base sheet loaded, the data is compared against a full export of the current
        /// model. Only if it differs does the data replace everything as an own-only sheet. Without
        /// a base sheet, the data simply becomes the own sheet. Exceptions are stored in LastError
        /// and the method returns false.
        /// </summary>
        public bool ImportData( string data ) {

            try {
                _LastError = null;
                EnhCSSParser merge = new EnhCSSParser();

                if( this._OriginalCSSParser != null ) {
                    merge.OriginalCss = this.ExportCss();
                    merge.OwnCss = data;
                    // GetDifStyles() includes options comments and url-valued elements even when
                    // they are unchanged, so their presence alone makes this diff non-empty.
                    if( merge.DifCss != string.Empty ) {
                        // The base is cleared first, so the reparse triggered by OwnCss runs in
                        // own-only mode. Both setters reparse.
                        this.OriginalCss = string.Empty;
                        this.OwnCss = data;
                        return true;
                    }
                    return false;
                } else {
                    this.OwnCss = data;
                    return true;
                }
            } catch( Exception ex ) {
                _LastError = ex;
                return false;
            }
        }

        /// <summary>
        /// The lookup ignores case. New elements are flagged IsAdded, and GetInnerText skips such
        /// elements while their value is empty.
        /// </summary>
        public BaseElement CreateElement( string styleName, string elementName ) {
            BaseElement el = GetElement( styleName, elementName );
            if( el == null ) {
                BaseStyle st = CreateStyle( styleName );
                BaseElement newEl = new BaseElement();
                newEl.IsAdded = true;
                newEl.Name = elementName;
                st.Elements.Add( newEl );
                el = newEl;
                addElementToTable( styleName, newEl );
            }
            return el;
        }

        public void DeleteStyle( string styleName ) {
            BaseStyle style = this.GetStyle( styleName );
            // The entry leaves the list even when it is a comment found by StyleExists-style
            // rules; element keys are purged only when the exact name is a table key.
            if( style != null ) {
                this.styles.Remove( style );
                if( style.ElementType == StyleType.Style ) {
                    if( this.stylesTable.ContainsKey( styleName ) ) {
                        this.stylesTable.Remove( styleName );
                        List<string> toDelete = new List<string>();
                        // The prefix includes the separator, so deleting "a" uses "a$$" and leaves
                        // keys such as "ab$$color" alone.
                        string elKeyStart = this.getElementKey(style.Name, string.Empty);
                        foreach(string elementKey in elementsTable.Keys) {
                            if(elementKey.StartsWith(elKeyStart)) {
                                toDelete.Add(elementKey);
                            }
                        }
                        // Keys are collected first because removing entries from a Dictionary
                        // while enumerating its Keys throws InvalidOperationException.
                        foreach( string s in toDelete ) {
                            this.elementsTable.Remove( s );
                        }
                    }
                }
            }
        }

        public void DeleteElement( string styleName, string elementName ) {
            // The style must be found by GetStyle, with an exact name in the table or in the scan,
            // while the element itself is found case-insensitively by key.
            BaseStyle st = this.GetStyle( styleName );
            if( st != null ) {
                BaseElement el = this.GetElement( styleName, elementName );
                if( el != null ) {
                    st.Elements.Remove( el );
                    removeElementFromTable( styleName, elementName );
                }
            }
        }

        /* Imports Rules */

        public void AddImportUrl( string url ) {
            // URLs that are not Google Fonts URLs are ignored without any error.
            if( isGoogleFontUrl( url ) ) {
                BaseAtRule baseRule = new BaseAtRule();
                baseRule.Name = "@import";
                baseRule.RawData = "url(\"" + url + "\")";
                GoogleImportRule newRule = new GoogleImportRule( baseRule );
                // When a Google Fonts import already exists, the new families are merged into it
                // through GoogleImportRule.Merge, so the model keeps one such import.
                BaseAtRule googleFontsImportRule = getGoogleFontsImportRule();
                if( googleFontsImportRule != null ) {
                    GoogleImportRule oldRule = new GoogleImportRule( googleFontsImportRule );
                    oldRule.Merge( newRule );
                    // Only the merged RawData is written back, so the stored rule object stays in
                    // place.
                    googleFontsImportRule.RawData = oldRule.RawData;
                } else {
                    atRules.Add( newRule );
                }
            }
        }

        private BaseAtRule getGoogleFontsImportRule() {
            if(atRules == null || atRules.Count == 0) {
                return null;
            }
            List<BaseAtRule> allImports = getImportRules();
            foreach(BaseAtRule import in allImports) {
                if(isGoogleFontUrl(import.RawData)) {
                    return import;
                }
            }
            return null;
        }

        private int findGoogleFontsImportRule() {
            if(atRules == null || atRules.Count == 0) {
                return -1;
            }
            // Returns an index into atRules, which RemoveGoogleImportRules compares with atRules
            // indexes.
            for(int i = 0; i < atRules.Count; i++) {
                BaseAtRule ru = atRules[i];
                if(ru.Name == "@import" && isGoogleFontUrl(ru.RawData)) {
                    return i;
                }
            }
            return -1;
        }

        private bool isGoogleFontUrl( string url ) {
            // A case-insensitive substring test for the Google Fonts CSS path, so a bare URL and a
            // url("...") wrapper both match. Null gives false.
            if( url != null && url.ToLower().Contains( "fonts.googleapis.com/css?family=" ) ) return true;
            return false;
        }

        private void removeElementFromTable( string styleName, string elementName ) {
            string key = getElementKey( styleName, elementName );
            if( elementsTable.ContainsKey( key ) ) elementsTable.Remove( key );
        }

        /// <summary>
        /// Returns the entry found by GetStyle. Otherwise it appends a new style at the end of the
        /// list and registers it under the exact name given.
        /// </summary>
        public BaseStyle CreateStyle( string styleName ) {
            BaseStyle result = GetStyle( styleName );
            if( result == null ) {
                result = new BaseStyle();
                result.Name = styleName;
                styles.Add( result );
                stylesTable.Add( styleName, result );
            }
            return result;
        }

        public string DifCss
        {
            get {
                if( this._OriginalCSSParser != null ) {
                    // In diff mode the result holds only the rules and elements that differ from
                    // the base sheet.
                    return GetDifText();
                } else if( this._OwnCSSParser != null ) {
                    // In own-only mode the own parser's at-rules are replaced with the merged
                    // list, so its serialization reflects the model's imports.
                    _OwnCSSParser.AtRules.Clear();
                    _OwnCSSParser.AtRules.AddRange( atRules );
                    return _OwnCSSParser.InnerText;
                } else return string.Empty;
            }
        }

        /// <summary>List of @import rules</summary>
        public List<BaseAtRule> getImportRules() {
            // A null or empty field is returned as is, not as a new list. Rules named either
            // "@import" or "import" count.
            if( atRules == null || atRules.Count == 0 ) return atRules;
            List<BaseAtRule> result = new List<BaseAtRule>();
            foreach( BaseAtRule rule in atRules ) {
                if( rule.Name == "@import" || rule.Name == "import" )
                    result.Add( rule );
            }
            return result;
        }

        public void RemoveGoogleImportRules( bool leaveFirst ) {
            // The first Google Fonts import is located before the loop, so leaveFirst can keep
            // exactly that rule.
            int firstGoogleRuleIndex = this.findGoogleFontsImportRule();
            if( firstGoogleRuleIndex != -1 ) {
                // The loop runs backwards, so RemoveAt never shifts an index still to be visited,
                // and the saved first index stays valid. Example: Google imports at 1, 3 and 4
                // with leaveFirst set: 4 and 3 are removed and 1 is kept.
                for( int i = this.atRules.Count - 1; i >= 0; i-- ) {
                    BaseAtRule ru = atRules[i];
                    if( ru.Name == "@import" && isGoogleFontUrl( ru.RawData ) ) {
                        if( i != firstGoogleRuleIndex || !leaveFirst ) {
                            this.atRules.RemoveAt( i );
                        }
                    }
                }
            }
        }

        private string GetDifText() {
            List<BaseAtRule> difRules = this.GetDifRules();
            List<BaseStyle> difstyles = this.GetDifStyles();
            return this.GetInnerText(difRules, difstyles);
        }

        /// <summary>
        /// Writes at-rules and entries as CSS text. The first comment holding the config element is
        /// moved to the front and the at-rules are written right after it. When no such comment
        /// exists, the at-rules are written first.
        /// </summary>
        private string GetInnerText( List<BaseAtRule> newAtRules, List<BaseStyle> newstyles ) {
            StringBuilder result = new StringBuilder();

            int configStylePosition = -1;
            for( int i = 0; i <= newstyles.Count - 1; i++ ) {
                if( newstyles[i].ElementType == StyleType.Comment ) {
                    // The element name comes from the own parser, or from the base parser when
                    // only a base sheet is loaded.
                    if( newstyles[i].RawData.IndexOf( "<" + ( _OwnCSSParser ?? _OriginalCSSParser ).ConfigXMLElementName + ">" ) > -1
                        && newstyles[i].RawData.IndexOf( "</" + ( _OwnCSSParser ?? _OriginalCSSParser ).ConfigXMLElementName + ">" ) > -1 ) {
                            configStylePosition = i;
                            break;
                    }
                }
            }
            if( configStylePosition > -1 ) {
                BaseStyle toMove = newstyles[configStylePosition];
                // The passed list is reordered in place, so ExportCss moves the config comment to
                // the front of the model's own list.
                newstyles.Remove( toMove );
                newstyles.Insert( 0, toMove );
                configStylePosition = 0;
            }

            if( configStylePosition == -1 ) {
                if( newAtRules != null ) {
                    WriteAtRules( newAtRules, result );
                }
            }

            for( int i = 0; i <= newstyles.Count - 1; i++ ) {

                // Example: with the config comment at 0, the at-rules are emitted just before
                // entry 1 is written.
                if( configStylePosition >= 0 && i == configStylePosition + 1 ) {
                    if( newAtRules != null ) {
                        WriteAtRules( newAtRules, result );
                    }
                }

                if( newstyles[i].ElementType == StyleType.Comment ) {
                    // Splitting on CRLF with RemoveEmptyEntries drops blank lines. Lines separated
                    // only by LF stay together as one entry.
                    WriteComments( result, true, newstyles[i].RawData.Split( new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries ) );
                } else {
                    result.AppendLine( newstyles[i].Name );
                    result.AppendLine( "{" );
                    // The model's element list is sorted in place with
                    // CSSParser.BaseElementComparer.
                    newstyles[i].Elements.Sort( new CSSParser.BaseElementComparer() );
                    for( int j = 0; j <= newstyles[i].Elements.Count - 1; j++ ) {
                        BaseElement element = newstyles[i].Elements[j];
                        if( newstyles[i].Elements[j].Comment != string.Empty ) {
                            WriteComments( result, false, newstyles[i].Elements[j].Comment.Split( new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries ) );
                        }
                        // An added element with no value is skipped, but its comment has already
                        // been written.
                        if( element.IsAdded && string.IsNullOrEmpty( element.RawValue ) ) continue;
                        // Property names are lowercased, and values are written exactly as stored.
                        result.AppendLine( "\t" + element.Name.ToLower() + ": " + element.RawValue + ";" );
                    }
                    // Appending "}\r\n" with AppendLine leaves a blank line after each block.
                    result.AppendLine( "}\r\n" );
                }
            }
            return result.ToString();
        }

        /// <summary>
        /// A rule with no block data becomes "name raw;". Otherwise it becomes "name raw{", then
        /// the tab-indented block, then "}". No space is written before the brace.
        /// </summary>
        private static void WriteAtRules( List<BaseAtRule> newAtRules, StringBuilder result ) {

            for( int i = 0; i <= newAtRules.Count - 1; i++ ) {
                BaseAtRule rule = newAtRules[i];
                result.Append( rule.Name );
                result.Append( " " );
                result.Append( rule.RawData );
                if( string.IsNullOrEmpty( rule.BlockData ) ) result.AppendLine( ";" );
                else {
                    result.AppendLine( "{" );
                    result.AppendLine( "\t" + rule.BlockData );
                    result.AppendLine( "}" );
                }
            }
        }

        private void WriteComments( StringBuilder sb, bool isRoot, string[] comments ) {
            int maxLength = 0;
            if( comments.Length <= 0 ) return;
            
            // TrimStart and TrimEnd with an empty char array trim white-space characters.
            bool asIs = comments[0].TrimStart( new char[] { } ).StartsWith( "<?xml" ) &&
                (( comments.Length > 1 && comments[1].Trim().StartsWith( "<css>" ) ) || comments[0].Contains( "<css>" ) );

            string prefix;
            string postfix;
            if( !isRoot ) {
                prefix = "\t/* ";
                postfix = string.Empty;
            } else {
                prefix = "/* ";
                postfix = string.Empty;
            }
            string s;

            for( int i = 0; i <= comments.Length - 1; i++ ) {
                s = comments[i].Trim();
                if( s.Length > maxLength ) maxLength = s.Length;
            }

            for( int i = 0; i <= comments.Length - 1; i++ ) {
                if( !asIs ) {
                    if( i >= 1 ) {
                        if( !isRoot ) prefix = "\t   ";
                        else prefix = "   ";
                    }
                } else if( i >= 1 ) prefix = string.Empty;

                // Only the last line gets the closing marker, so a single-line comment opens and
                // closes on one line.
                if( i == comments.Length - 1 ) postfix = " */";
                if( !asIs ) {
                    s = comments[i].Trim();
                    sb.AppendLine( prefix + s + new string( ' ', maxLength - s.Length ) + postfix );
                } else {
                    s = comments[i].TrimEnd(new char[] { });
                    sb.AppendLine( prefix + s + postfix );
                }
            }
        }

        public List<BaseStyle> GetDifStyles() {
            // No element filters, and url values always count as differences.
            return GetDifStyles( null, null, true );
        }

        /// <summary>
        /// Builds one diff style per Style entry that has qualifying elements and adds every
        /// options comment unchanged. An element qualifies when it passes the filters and the base
        /// sheet lacks it, holds a different value according to EqualsValue, or (with
        /// includeAllUrls) has a base value starting with "url". Without a base sheet, every
        /// element that passes the filters qualifies. The diff styles share the model's element
        /// objects rather than copies.
        /// </summary>
        public List<BaseStyle> GetDifStyles( string[] elementsOnly, string[] disabledElements, bool includeAllUrls ) {
            List<BaseStyle> result = new List<BaseStyle>();
            BaseElement oldElement = null;
            BaseElement newElement = null;
            BaseStyle diffStyle = null;
            bool toAdd;
            int idx;
            foreach( BaseStyle st in styles ) {

                if(st.ElementType == StyleType.Comment) {
                    if(st.RawData.Contains("<OPTIONS>") && st.RawData.Contains("</OPTIONS>")) {
                        result.Add(st);
                    }
                }

                if( st.ElementType == StyleType.Style ) {
                    foreach( BaseElement el in st.Elements ) {

                        toAdd = true;

                        // A non-empty elementsOnly acts as an allow list, and a non-empty
                        // disabledElements then removes names from it. Both use an exact,
                        // case-sensitive Array.IndexOf match.
                        if( elementsOnly != null && elementsOnly.Length > 0 ) {
                            idx = Array.IndexOf( elementsOnly, el.Name );
                            toAdd = idx != -1;
                        }
                        if( toAdd && disabledElements != null && disabledElements.Length > 0 ) {
                            idx = Array.IndexOf( disabledElements, el.Name );
                            toAdd = idx == -1;
                        }

                        if( toAdd ) {
                            // newElement holds the base sheet's element for the same style and
                            // name.
                            if( _OriginalCSSParser != null ) newElement = _OriginalCSSParser.GetElement( st.Name, el.Name );
                            else newElement = null;

                            if(newElement == null || !newElement.EqualsValue(el.RawValue) ||
                              ( includeAllUrls && newElement.RawValue.Trim().ToLower().StartsWith( "url" ) )) {
                                if( diffStyle == null ) {
                                    diffStyle = new BaseStyle();
                                    diffStyle.Name = st.Name;
                                    diffStyle.ElementType = StyleType.Style;
                                }
                                oldElement = new BaseElement();
                                oldElement.Name = el.Name;
                                oldElement.RawValue = el.RawValue;
                                diffStyle.Elements.Add(el);
                            }
                        }
                    }
                    // Each style with differences is emitted once, and diffStyle is reset for the
                    // next entry.
                    if( diffStyle != null ) {
                        result.Add( diffStyle );
                        diffStyle = null;
                    }
                }
            }

            return result;
        }

        public List<BaseAtRule> GetDifRules() {
            // Without a base sheet the model's list itself is returned, not a copy.
            if( _OriginalCSSParser == null ) return atRules;
            List<BaseAtRule> result = new List<BaseAtRule>();

            // Base rules are keyed by "name$$rawdata". Block data plays no part in the comparison.
            Dictionary<string, BaseAtRule> src = new Dictionary<string, BaseAtRule>();
            string key;
            string sourceKey;

            foreach( BaseAtRule originalRule in _OriginalCSSParser.AtRules ) {
                sourceKey = originalRule.Name + "$$" + originalRule.RawData;
                if( !src.ContainsKey( sourceKey ) ) src.Add( sourceKey, originalRule );
            }

            BaseAtRule ru;

            // The model already contains copies of the base rules, and these drop out by key. Only
            // rules absent from the base remain, returned as new objects without block data.
            foreach( BaseAtRule ownRule in atRules ) {
                key = ownRule.Name + "$$" + ownRule.RawData;
                if( !src.ContainsKey( key ) ) {
                    ru = new BaseAtRule();
                    ru.Name = ownRule.Name;
                    ru.RawData = ownRule.RawData;
                    result.Add( ru );
                }
            }

            return result;
        }

        public string ExportCss() {
            // Writes the full model. As a side effect, GetInnerText moves the config comment to
            // the front of the model's styles.
            return GetInnerText( atRules, styles );
        }

        private void Parse() {

            // Everything is cleared first, so reparsing after each setter never accumulates
            // entries.
            atRules.Clear();
            styles.Clear();
            stylesTable.Clear();
            elementsTable.Clear();

            if( _OriginalCSSParser != null ) {

                BaseAtRule toAdd;
                // Base at-rules are copied with name and raw data only. Block data is not carried
                // into the model.
                foreach( BaseAtRule originalRule in _OriginalCSSParser.AtRules ) {
                    toAdd = new BaseAtRule();
                    toAdd.Name = originalRule.Name;
                    toAdd.RawData = originalRule.RawData;
                    atRules.Add( toAdd );
                }

                BaseStyle newSt;
                BaseStyle oldSt;
                bool newStyleAdded;
                BaseElement newElement;
                bool elementAdded;

                // Base entries are copied into new objects, so edits to the model never change the
                // base parser's data.
                foreach( BaseStyle st in _OriginalCSSParser.Styles ) {
                    newSt = new BaseStyle();
                    newSt.RawData = st.RawData;
                    newSt.ElementType = st.ElementType;
                    newSt.Name = st.Name;

                    newStyleAdded = true;
                    if( newSt.ElementType == StyleType.Style ) {
                        // A repeated base Style name is folded into the first entry. Example:
                        // "p{color:red}" then "p{color:blue;margin:0}" gives one p with color blue
                        // and margin 0. Comment entries are always appended.
                        if( !stylesTable.ContainsKey( newSt.Name ) ) stylesTable.Add( newSt.Name, newSt );
                        else {
                            oldSt = GetStyle( st.Name );
                            if(oldSt != null) {
                                newStyleAdded = false;
                                newSt = oldSt;
                            }
                        }
                    }

                    foreach( BaseElement el in st.Elements ) {
                        newElement = new BaseElement();
                        newElement.Comment = el.Comment;
                        newElement.Name = el.Name;
                        newElement.RawValue = el.RawValue;
                        // A base value starts as both the saved value and the inherited value.
                        newElement.SavedValue = newElement.RawValue;
                        newElement.InheritedValue = newElement.RawValue;

                        elementAdded = true;
                        if( !newStyleAdded ) {
                            //ищем равный елемент
                            bool yesFound = false;
                            foreach( BaseElement el2 in newSt.Elements ) {
                                if( el2.Name == el.Name ) {
                                    yesFound = true;
                                    el2.RawValue = el.RawValue;
                                    el2.SavedValue = el.RawValue;
                                    el2.InheritedValue = el.RawValue;
                                    break;
                                }
                            }
                            elementAdded = !yesFound;
                        }

                        if( elementAdded ) {
                            newSt.Elements.Add( newElement );
                            addElementToTable( newSt.Name, newElement );
                        }
                    }
                    if( newStyleAdded ) {
                        styles.Add( newSt );
                    }
                }
            }


            if( _OwnCSSParser != null ) {

                BaseAtRule toAdd;
                // Own at-rules are appended after the base copies without removing duplicates.
                foreach( BaseAtRule ownRule in _OwnCSSParser.AtRules ) {
                    toAdd = new BaseAtRule();
                    toAdd.Name = ownRule.Name;
                    toAdd.RawData = ownRule.RawData;
                    atRules.Add( toAdd );
                }

                bool foundInOriginal = false;

                for( int i = 0; i < _OwnCSSParser.Styles.Count; i++ ) {
                    BaseStyle sourceStyle = _OwnCSSParser.Styles[i];
                    // This mutates the own parser's elements, so own values start out as saved.
                    foreach( BaseElement el in sourceStyle.Elements ) el.SavedValue = el.RawValue;
                    foundInOriginal = false;
                    foreach( BaseStyle baseStyle in styles ) {
                        // Own styles match base styles by name ignoring case and by type. This
                        // means own comments merge into equal-named base comments, all but the
                        // options comment, which only the own sheet holds.
                        if( baseStyle.Name.ToLower() == _OwnCSSParser.Styles[i].Name.ToLower() && baseStyle.ElementType == _OwnCSSParser.Styles[i].ElementType
                            && !sourceStyle.RawData.Contains( "<OPTIONS>" ) ) {
                            // Because markUnsavedChanges is false, a merged element's SavedValue
                            // takes the own value while InheritedValue keeps the base value.
                            AppendToStyle( sourceStyle, baseStyle, false );
                            foundInOriginal = true;
                            break;
                        }
                    }
                    if( !foundInOriginal ) {
                        // The own parser's object itself is added, not a copy, so later edits to
                        // this entry also change the own parser's data.
                        this.styles.Add(sourceStyle);
                        if( sourceStyle.ElementType == StyleType.Style ) {
                            this.stylesTable.Add(sourceStyle.Name, sourceStyle);
                            foreach( BaseElement el in sourceStyle.Elements)
                                this.addElementToTable( sourceStyle.Name, el );
                        }
                    }
                }
            }
        }

        /// <summary>
        /// For every style whose "background-image-ident" value equals ImageId, each
        /// "background-image" element is replaced with a url value for "images/" plus fileName,
        /// built by BackgroundElement.urlToString.
        /// </summary>
        public void UpdateBackgroundImage( string ImageId, string fileName ) {
            BaseElement bImage;
            BackgroundElement emptyBE;

            foreach(BaseStyle st in this.styles) {
                foreach(BaseElement backgroundElement in st.Elements) {
                    if(backgroundElement.Name == "background-image") {
                        bImage = st.GetElement("background-image-ident");
                        if(bImage != null) {
                            if(ImageId == bImage.RawValue) {
                                emptyBE = new BackgroundElement();
                                emptyBE.RawValue = backgroundElement.RawValue;
                                backgroundElement.RawValue = BackgroundElement.urlToString("images/" + fileName);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets each element's saved value to its current value, across every entry in the model.
        /// </summary>
        public void MarkAllAsSaved() {
            foreach( BaseStyle st in styles ) {
                foreach( BaseElement el in st.Elements ) {
                    el.SavedValue = el.RawValue;
                }
            }
        }

        /// <summary>
        /// Both lists are applied when they are non-null, regardless of the other's result.
        /// Example: no at-rule change but a style change returns true.
        /// </summary>
        public bool ApplyChanges( List<BaseAtRule> changedAtRules, List<BaseStyle> changedStyles, bool markUnsavedChanges ) {
            bool result = false;
            if( changedAtRules != null ) {
                result = ApplyAtRuleChanges( changedAtRules );
            }
            bool resultStyles = false;
            if( changedStyles != null ) resultStyles = ApplyStyleChanges( changedStyles, markUnsavedChanges );
            return result ? true : resultStyles;
        }

        private bool ApplyStyleChanges( List<BaseStyle> changedStyles, bool markUnsavedChanges ) {
            bool changesExist = false;
            BaseStyle existingStyle;
            foreach( BaseStyle st in changedStyles ) {

                existingStyle = this.GetStyle( st.Name );
                // A style that GetStyle cannot find is created and appended, and this alone counts
                // as a change even if nothing is merged into it.
                if( existingStyle == null ) {
                    existingStyle = new BaseStyle();
                    existingStyle.Name = st.Name;
                    this.styles.Add( existingStyle );

                    if( !stylesTable.ContainsKey( existingStyle.Name ) )
                        stylesTable.Add( existingStyle.Name, existingStyle );
                    changesExist = true;
                }

                // Elements merge through AppendToStyle, which also registers any new elements in
                // the table.
                if( AppendToStyle( st, existingStyle, markUnsavedChanges ) ) changesExist = true;
            }
            return changesExist;
        }

        /// <summary>Merges two lists of BaseAtRule elements</summary>
        private bool ApplyAtRuleChanges( List<BaseAtRule> changedAtRules ) {

            bool changesExist = false;
            bool toAdd;

            BaseAtRule oldRule;
            GoogleImportRule oldGoogle;
            GoogleImportRule newGoogle;
            string oldUrl;
            BaseAtRule appendRule;
            foreach( BaseAtRule rule in changedAtRules ) {
                toAdd = false;
                if( rule.Name == "@import" && isGoogleFontUrl( rule.RawData ) ) {
                    //try to add Google Fonts to import list
                    oldRule = getGoogleFontsImportRule();
                    if( oldRule != null ) {
                        oldGoogle = new GoogleImportRule( oldRule );
                        newGoogle = new GoogleImportRule( rule );
                        oldUrl = oldGoogle.Url;
                        oldGoogle.Merge( newGoogle );
                        if( oldUrl != oldGoogle.Url ) {
                            oldRule.RawData = oldGoogle.RawData;
                            changesExist = true;
                        }
                    } else {
                        toAdd = true;
                    }
                } else {
                    oldRule = GetAtRule( rule );
                    if( oldRule == null ) {
                        toAdd = true;
                    }
                }

                if( toAdd ) {
                    appendRule = new BaseAtRule( rule );
                    atRules.Add( appendRule );
                    changesExist = true;
                }
            }
            return changesExist;
        }

        /// <summary>
        /// Returns the live list. Entries added or removed through it bypass stylesTable and
        /// elementsTable.
        /// </summary>
        public List<BaseStyle> Styles {
            get {
                return styles;
            }
        }
    }
}
