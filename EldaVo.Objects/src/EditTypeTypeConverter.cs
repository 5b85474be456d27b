/*
 * Offers a shared list of edit type names as the standard values of any property that uses this
 * converter. Callers fill the static list with AddEditType, and every converter instance returns
 * that same list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace EldaVo.Objects
{
    public class EditTypeTypeConverter : TypeConverter
    {
        private static List<String> editTypesList = new List<string>();
        public static void ClearEditTypesList()
        {
            editTypesList.Clear();
        }
        public static void AddEditType(String newEditType)
        {
            // Duplicates are skipped, so each name appears only once in the offered values.
            if (editTypesList.Contains(newEditType) == false)
                editTypesList.Add(newEditType);
        }
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            return new StandardValuesCollection(editTypesList);
        }
    }
}
