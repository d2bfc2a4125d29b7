/*
 * Names a list type for holding BaseWorkControl editor controls.
 */
using System.Collections.Generic;
using Cymevio.Common.Framework.Controls;

namespace Cymevio.Database.Main.Controls
{
    public class BaseEditorCollection : List<BaseWorkControl>
    {
    }
}
