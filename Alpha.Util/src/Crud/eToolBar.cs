/*
 * Names the toolbar buttons as bit flags. Each member is a distinct power of two, so a set of
 * buttons is one int built with | and tested with &.
 */
using System;

namespace Alpha.Util.Crud
{
    /// <summary>
    /// Toolbar buttons, one bit each, so a set of them can be passed, combined and tested.
    /// </summary>
    [Flags]
    public enum eToolBar
    {
        /// <summary>
        /// Example: Open | Save is 1 + 16 = 17, and 17 &amp; Delete is 0.
        /// </summary>
        Open = 1 << 0,
        Insert = 1 << 1,
        Delete = 1 << 2,
        Update = 1 << 3,
        Save = 1 << 4,
        Edit = 1 << 5,
        Close = 1 << 6,
        Cancel = 1 << 7,
        Search = 1 << 8,
        Print = 1 << 9,
        Exit = 1 << 10,
        Select = 1 << 11,
        EmailGo = 1 << 12,
        Email = 1 << 13,
        EditSchedule = 1 << 14,
        DeleteSchedule = 1 << 15,
        AddSchedule = 1 << 16,
        btnOpen = 1 << 17,
        btnAdd = 1 << 18,
        btnDelete = 1 << 19,
        btnUpdate = 1 << 20,
        btnSave = 1 << 21,
        btnPrintGrilla = 1 << 22,
        btnSearch = 1 << 23,
        btnPrint = 1 << 24,
        btnExit = 1 << 25,
        btnSelect = 1 << 26,
        btnEmailGo = 1 << 27,
        btnEditSchedule = 1 << 28,
        btnDeleteSchedule = 1 << 29,
        /// <summary>
        /// 1 &lt;&lt; 30 is the highest bit that stays a positive int; 1 &lt;&lt; 31 would be
        /// int.MinValue.
        /// </summary>
        btnAddSchedule = 1 << 30
    }
}
