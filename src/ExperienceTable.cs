using UnityEngine;

/// <summary>
/// 経験値テーブル。添字 = 上がった後のレベル、値 = 次のレベルまでに nextLv へ足す経験値。
/// </summary>
public static class ExperienceTable
{
	// レベル上限（300）まで
	public static int[] EXP_TABLE = MakeTable ( 300 );

	// レベルが上がるほど必要経験値が増える（レベル × 100）
	static int[] MakeTable( int maxLv )
	{
		int[] table = new int[maxLv + 1];
		for ( int lv = 1; lv <= maxLv; lv++ )
		{
			table [ lv ] = lv * 100;
		}
		return table;
	}
}
