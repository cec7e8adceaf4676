/*
 * Builds a board layout as text: a grid in which each cell holds its step number from 1 up to rows
 * times columns. CreateMapData picks the grid by type. It generates a zigzag of any size for u, d,
 * l or r, or takes one of eight fixed 8 by 8 or 10 by 10 tables for any other name. MakeString
 * then writes the grid row by row, with commas between cells and colons between rows.
 */
using UnityEngine;
using StringBuilderExtention;
using System.Text;

public class MapDataMaker : MonoBehaviour {

    #region 맵 데이터 만들기

    /// <summary>
    /// Type matching is exact and case-sensitive, and a null type throws. For the generated types,
    /// a zero row or column count writes nothing, and a negative one throws when the array is
    /// allocated.
    /// </summary>
    public static string CreateMapData(int row, int column, string type) {
        int[,] temp_arr;
        if (type.Equals("u")) temp_arr =  SetMapUpType (row, column);
        else if (type.Equals ("d")) temp_arr = SetMapDownType (row, column);
        else if (type.Equals ("l")) temp_arr = SetMapLeftType (row, column);
        else if (type.Equals ("r")) temp_arr = SetMapRightType (row, column);
        else temp_arr = SetMapCustomType (type);
        
        // Sizes come from the grid itself, so fixed tables print at their own size whatever row
        // and column were passed.
        return MakeString (temp_arr.GetLength(0), temp_arr.GetLength(1), temp_arr);
    }

    //우리가 직접 만든 경로들 중에서 오류를 수정한 경로들 쓰자.
    private static int[,] SetMapCustomType(string type) {
    
        //vortex10x10이 Default임
        int[,] temp_arr;
        // Comparison is exact; any name not in this list falls back to the 10 by 10 vortex.
        if (type.Equals ("vortex10x10")) temp_arr = SetMapVortex10x10 ();
        else if (type.Equals ("diagonal10x10")) temp_arr = SetMapDiagonal10x10 ();
        else if (type.Equals ("tsunami10x10")) temp_arr = SetMapTsunami10x10 ();
        else if (type.Equals ("reverse10x10")) temp_arr = SetMapReverseVortex10x10 ();
        else if (type.Equals ("vortex8x8")) temp_arr = SetMapVortex8x8 ();
        else if (type.Equals ("reverse8x8")) temp_arr = SetMapReverseVortex8x8 ();
        else if (type.Equals ("maze8x8")) temp_arr = SetMapMaze8x8 ();
        else if (type.Equals ("diagonal8x8")) temp_arr = SetMapDiagonal8x8 ();
        else temp_arr = SetMapVortex10x10 ();

        return temp_arr;
    }

    #region 역나선형

    /// <summary>
    /// Counter-clockwise spiral inward, read from 100 at the top-left corner to 1 at [4,5] near the
    /// center.
    /// </summary>
    private static int[,] SetMapReverseVortex10x10() {
        int count = 1;

        //역나선형(시계 반대방향)
        int[,] temp = new int[,]{
            {100, 65,  66,  67, 68, 69, 70, 71, 72, 73},
            {99,  64,  37,  38, 39, 40, 41, 42, 43, 74},
            {98,  63,  36,  17, 18, 19, 20, 21, 44, 75},
            {97,  62,  35,  16, 5,  6,  7,  22, 45, 76},

            {96,  61,  34,  15, 4,  1,  8,  23, 46, 77},
            {95,  60,  33,  14, 3,  2,  9,  24, 47, 78},
            {94,  59,  32,  13, 12, 11, 10, 25, 48, 79},
            {93,  58,  31,  30, 29, 28, 27, 26, 49, 80},
            {92,  57,  56,  55, 54, 53, 52, 51, 50, 81},
            {91,  90,  89,  88, 87, 86, 85, 84, 83, 82}
        };

        return temp;
    }

    /// <summary>
    /// Every cell equals 65 minus the same cell of SetMapVortex8x8, so this is that spiral run
    /// backwards. The corner 1 becomes 64, and the center 64 at [4,3] becomes 1.
    /// </summary>
    private static int[,] SetMapReverseVortex8x8() {
        int count = 1;
        
        //역나선형(시계 반대방향)
        int[,] temp = new int[,]{
            {64,  63,  62,  61, 60, 59, 58, 57},
            {37,  36,  35,  34, 33, 32, 31, 56},
            {38,  17,  16,  15, 14, 13, 30, 55},
            {39,  18,  5,   4,  3,  12, 29, 54},

            {40,  19,  6,   1,  2,  11, 28, 53},
            {41,  20,  7,   8,  9,  10, 27, 52},
            {42,  21,  22,  23, 24, 25, 26, 51},
            {43,  44,  45,  46, 47, 48, 49, 50}
        };
        return temp;
    }

    #endregion

    #region 물결형

    /// <summary>
    /// Starts at 1 top-left and ends at 100 bottom-left. Rows 0 to 3 hold exactly 1 to 40 and rows
    /// 4 to 9 hold 41 to 100, each band folding back and forth inside itself.
    /// </summary>
    private static int[,] SetMapTsunami10x10() {
        int count = 1;

        //물결형(요쪽 에서 저쪽까지(게지기==))
        int[,] temp = new int[,]{
            {1,   2,  3,  4,  5,  6,  7,  8,  9,  10},
            {38,  37, 36, 35, 34, 33, 32, 31, 30, 11},
            {39,  22, 23, 24, 25, 26, 27, 28, 29, 12},
            {40,  21, 20, 19, 18, 17, 16, 15, 14, 13},

            {41,  42, 43, 44, 45, 46, 47, 48, 49, 50},
            {60,  59, 58, 57, 56, 55, 54, 53, 52, 51},
            {61,  80, 81, 82, 83, 84, 85, 86, 87, 88},
            {62,  79, 78, 77, 76, 75, 74, 73, 72, 89},
            {63,  64, 65, 66, 67, 68, 69, 70, 71, 90},
            {100, 99, 98, 97, 96, 95, 94, 93, 92, 91}
        };

        return temp;
    }

    #endregion

    #region 대각선

    /// <summary>
    /// Grows in square shells from the top-left corner: the top-left k by k block always holds 1 to
    /// k squared, e.g. the 3 by 3 corner holds 1 to 9. Even-sized shells run down their new column
    /// and then left along the new row; odd ones run right along the row and then up the column.
    /// </summary>
    private static int[,] SetMapDiagonal10x10() {
        int count = 1;
        
        //대각선
        int[,] temp = new int[,]{
            {1,  2,  9,  10, 25, 26, 49, 50, 81, 82},
            {4,  3,  8,  11, 24, 27, 48, 51, 80, 83},
            {5,  6,  7,  12, 23, 28, 47, 52, 79, 84},
            {16, 15, 14, 13, 22, 29, 46, 53, 78, 85},

            {17, 18, 19, 20, 21, 30, 45, 54, 77, 86},
            {36, 35, 34, 33, 32, 31, 44, 55, 76, 87},
            {37, 38, 39, 40, 41, 42, 43, 56, 75, 88},
            {64, 63, 62, 61, 60, 59, 58, 57, 74, 89},
            {65, 66, 67, 68, 69, 70, 71, 72, 73, 90},
            {100,99, 98, 97, 96, 95, 94, 93, 92, 91}
        };
        
        return temp;
    }

    /// <summary>
    /// Identical to the top-left 8 by 8 block of SetMapDiagonal10x10, ending with 64 at [7,0].
    /// </summary>
    private static int[,] SetMapDiagonal8x8() {
        int count = 1;
        
        //대각선
        int[,] temp = new int[,]{
            {1,  2,  9,  10, 25, 26, 49, 50},
            {4,  3,  8,  11, 24, 27, 48, 51},
            {5,  6,  7,  12, 23, 28, 47, 52},
            {16, 15, 14, 13, 22, 29, 46, 53},
            
            {17, 18, 19, 20, 21, 30, 45, 54},
            {36, 35, 34, 33, 32, 31, 44, 55},
            {37, 38, 39, 40, 41, 42, 43, 56},
            {64, 63, 62, 61, 60, 59, 58, 57}
        };
        
        return temp;
    }
    #endregion

    #region 나선형

    /// <summary>
    /// Clockwise inward spiral from 1 at the top-left. The outer ring holds 1 to 36 and the next
    /// ring 37 to 64, ending with 100 at [5,4].
    /// </summary>
    private static int[,] SetMapVortex10x10() {
        int count = 1;

        //10 * 10 나선

        //원본 나선
        int[,] temp = new int[,]{
            {1,  2, 3,  4,  5,  6,  7,  8,  9,  10},
            {36, 37, 38, 39, 40, 41, 42, 43, 44, 11},
            {35, 64, 65, 66, 67, 68, 69, 70, 45, 12},
            {34, 63, 84, 85, 86, 87, 88, 71, 46, 13},

            {33, 62, 83, 96, 97, 98, 89, 72, 47, 14},
            {32, 61, 82, 95, 100,99, 90, 73, 48, 15},
            {31, 60, 81, 94, 93, 92, 91, 74, 49, 16},
            {30, 59, 80, 79, 78, 77, 76, 75, 50, 17},
            {29, 58, 57, 56, 55, 54, 53, 52, 51, 18},
            {28, 27, 26, 25, 24, 23, 22, 21, 20, 19}
        };

        return temp;
    }

    /// <summary>
    /// The same clockwise inward spiral at 8 by 8, ending with 64 at [4,3].
    /// </summary>
    private static int[,] SetMapVortex8x8() {
        int count = 1;

        //8 * 8 나선

        //원본 나선
        int[,] temp = new int[,]{
            {1,  2,  3,  4,  5,  6,  7,  8},
            {28, 29, 30, 31, 32, 33, 34,  9},
            {27, 48, 49, 50, 51, 52, 35, 10},
            {26, 47, 60, 61, 62, 53, 36, 11},
            
            {25, 46, 59, 64, 63, 54, 37, 12},
            {24, 45, 58, 57, 56, 55, 38, 13},
            {23, 44, 43, 42, 41, 40, 39, 14},
            {22, 21, 20, 19, 18, 17, 16, 15}
        };
        
        return temp;
    }

    #endregion

    #region 미로형(미녹 아님...)

    /// <summary>
    /// Fills by quarters: lower-left holds 1 to 16 starting at the bottom-left corner, then
    /// lower-right 17 to 32, upper-right 33 to 48, and upper-left 49 to 64, ending at [2,2].
    /// </summary>
    private static int[,] SetMapMaze8x8() {
        int count = 1;
        
        //미로형
        int[,] temp = new int[,]{
            {52, 51, 50, 49, 48, 47, 46, 45},
            {53, 62, 61, 60, 35, 36, 37, 44},
            {54, 63, 64, 59, 34, 39, 38, 43},
            {55, 56, 57, 58, 33, 40, 41, 42},
            
            {4,   5,  6, 7, 32, 25, 24, 23},
            {3,  12, 11, 8, 31, 26, 27, 22},
            {2,  13, 10, 9, 30, 29, 28, 21},
            {1,  14, 15, 16, 17, 18, 19, 20}
        };
        
        return temp;
    }

    #endregion
    
    #region 일자형

    /// <summary>
    /// Here c walks columns from right to left. Even column indexes run top-down and odd ones run
    /// bottom-up. So 1 sits at the bottom right when column is even and at the top right when it is
    /// odd. (2, 2) gives "3,2:4,1".
    /// </summary>
    private static int[,] SetMapLeftType(int row, int column) {
        int count = 1;

        int[,] temp = new int[row,column];

        for (int c = column - 1; c >= 0; c--) {
            for (int r = 0; r < row; r++) {
                if (c % 2 == 0) {
                    temp[r, c] = count;
                } else {
                    temp[row - 1 - r, c] = count;
                }
                // count rises once per cell, so values run from 1 to row times column and each
                // cell is written once.
                count++;
            }
        }

        return temp;
    }

    /// <summary>
    /// Mirror of SetMapLeftType: columns go left to right, even indexes top-down and odd ones
    /// bottom-up, so 1 always sits at the top-left. (2, 2) gives "1,4:2,3".
    /// </summary>
    private static int[,] SetMapRightType(int row, int column) {
        int count = 1;
        
        int[,] temp = new int[row,column];
        
        for (int c = 0; c < column; c++) {
            for (int r = 0; r < row; r++) {
                if (c % 2 == 0) {
                    temp[r, c] = count;
                } else {
                    temp[row - 1 - r, c] = count;
                }
                count++;
            }
        }
        
        return temp;
    }

    /// <summary>
    /// Rows go bottom to top; even row indexes fill left to right and odd ones right to left. So 1
    /// sits at the bottom-right when row is even and at the bottom-left when it is odd. (2, 2)
    /// gives "3,4:2,1".
    /// </summary>
    private static int[,] SetMapUpType(int row, int column) {
        int count = 1;
        
        int[,] temp = new int[row,column];
        
        for (int r = row - 1; r >= 0; r--) {
            for (int c = 0; c < column; c++) {
                if (r % 2 == 0) {
                    temp[r, c] = count;
                } else {
                    temp[r, column - 1 - c] = count;
                }
                count++;
            }
        }
        
        return temp;
    }

    /// <summary>
    /// Rows go top to bottom with the same parity rule, so 1 always sits at the top-left. (2, 3)
    /// gives "1,2,3:6,5,4".
    /// </summary>
    private static int[,] SetMapDownType(int row, int column) {
        int count = 1;
        
        int[,] temp = new int[row,column];
        
        for (int r = 0; r < row; r++) {
            for (int c = 0; c < column; c++) {
                if (r % 2 == 0) {
                    temp[r, c] = count;
                } else {
                    temp[r, column - 1 - c] = count;
                }
                count++;
            }
        }
        
        return temp;
    }
    
    #endregion








    /// <summary>
    /// Reads the first row by column cells of data, so neither count may exceed the array's sizes;
    /// CreateMapData passes the array's own lengths. A 2 by 2 grid {1,2},{4,3} becomes "1,2:4,3".
    /// </summary>
    private static string MakeString(int row, int column, int[,] data){
        StringBuilder sb = new StringBuilder();
        sb.Clear();
        for (int r = 0; r < row; r++){
            for (int c = 0; c < column; c++){
                sb.Append (data[r, c].ToString());
                
                //对于最后一个数字来说，其后面都只有(:)
                if(c == column - 1){
                    //如果是最后一行的时候，末尾就不用加(:)了。
                    if (r < row-1){
                        sb.Append (":");
                    }
                    
                }else{//데이터 삽입
                    sb.Append (",");
                }																
            }			
        }
        
        return sb.ToString ();
    }

    #endregion
}
