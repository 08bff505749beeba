/*
 * Declares twenty-nine enumeration members with no explicit values, so each takes its zero-based
 * position as its integer.
 */
namespace Jalvenor {

public enum Function {
    ADD_EMPTY_ITEMS,
    INSERT_ITEM,
    INSERT_ITEMS,
    INSERT_EMPTY_ITEMS,
    UPDATE_ITEM,
    UPDATE_ITEMS,
    REMOVE_ITEM,
    REMOVE_ITEMS,
    INSERT_REMOVE_ITEMS,
    INDENT_ITEM,
    REGULARIZATION_DEPTH,
    REGULARIZATION,
    START_ACTUAL,
    PLAN_TO_ACTUAL,
    CLEAR_PERIOD,
    MOVE_PERIOD,
    MOVE_PERIOD_WITH_CHILD,
    CLEAR_PLAN,
    CHANGE_COLUMN_WIDTH,
    DIVIDE_PERIOD,
    UNION_PERIOD,
    UNION_ALL_PERIOD,
    UPDATE_PLAN_PERIOD,
    UPDATE_ACTUAL_PERIOD,
    UPDATE_CALENDAR,
    UPDATE_RESOURCE,
    UPDATE_COLUMN,
    UPDATE_COLUMNS,
    /// <summary>
    /// Adding members after this one keeps existing integers; inserting or reordering shifts later
    /// ones.
    /// </summary>
    ADD_CALENDAR_YEAR
}
}
