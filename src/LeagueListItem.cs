/*
 * Row type that adds nothing to cUIScrollLoadingListBase.
 */
using UnityEngine;
using Common;
using Client.Enum;

public class LeagueListItem : cUIScrollLoadingListBase
{
}
