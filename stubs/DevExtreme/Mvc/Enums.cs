// Stand-in for DevExtreme's server-side ASP.NET packages (DevExtreme.AspNet.Mvc, DevExtreme.AspNet.Data): written from their callers in this project.
using System.Runtime.Serialization;

namespace DevExtreme.AspNet.Mvc;

// Option values are written as the camel-cased member name, or as the EnumMember value where that differs.
public enum ButtonStylingMode { Contained }

public enum ButtonType { Success }

public enum DateBoxType { Time }

public enum Format { ShortTime }

public enum FormLabelLocation { Left, Top }

public enum GridColumnButtonName { Edit }

public enum GridColumnChooserMode { Select }

public enum GridColumnDataType { Number, Boolean, Date, [EnumMember(Value = "datetime")] DateTime }

public enum GridCommandColumnType { Buttons }

public enum GridEditMode { Popup }

public enum HorizontalAlignment { Left, Center }

public enum NumberBoxMode { Number }

public enum Orientation { Vertical }

public enum Position { Right }

public enum SelectionMode { Single }

public enum SortOrder { Desc }

public enum TextEditorButtonLocation { After }

public enum Toolbar { Bottom }

public enum ToolbarItemLocation { Before, After }

public enum ToolbarItemShowTextMode { Always }

public enum VerticalAlignment { Top }
