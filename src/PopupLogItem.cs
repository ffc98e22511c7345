/*
 * An empty list item class that adds nothing to cUIScrollListBase.
 */
using UnityEngine;

public class PopupLogItem : cUIScrollListBase
{
}
