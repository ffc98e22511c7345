// 페이드 인 아웃
public enum FadeInOutStatus
{
	/// <summary>
	/// 알파값 증가
	/// </summary>
	In,

	/// <summary>
	/// 알파값 감소
	/// </summary>
	Out,

	/// <summary>
	/// 알파값 증가 후 감소
	/// </summary>
	InOut,

	/// <summary>
	/// 충돌체 체크후에 알파값 증가후에 알파값 감소
	/// </summary>
	In_OutAfterCollision,

	/// <summary>
	/// 충돌체가 안닿을때만 알파값 증가
	/// </summary>
	InAfterCollision,

	/// <summary>
	/// 충돌체가 닿을때만 알파값 감소
	/// </summary>
	OutAfterCollision,

	/// <summary>
	/// 충돌체가 닿을 때 알파값 증가 후 감소
	/// </summary>
	InOutAfterCollision,
}

// 랜덤 무브 좌표
public enum RandomMoveCoordinates
{
	/// <summary>
	/// 기본값
	/// </summary>
	None,

	/// <summary>
	/// x, y 축
	/// </summary>
	XY,

	/// <summary>
	/// x, z 축
	/// </summary>
	XZ,

	/// <summary>
	/// y, z 축
	/// </summary>
	YZ,

	/// <summary>
	/// x, y,z 축 전부
	/// </summary>
	XYZ
}
