/*
 * Static lookup tables of car stats and upgrade values, each indexed first by car number 0 to 16.
 * Four float tables (carSpeed, carBrake, carFuel, carAcc) give five values per car, four int
 * tables (upMaxSpeed, upBrake, upFuel, upAcc) give four per car, and CarLevel and price give one
 * value per car. Each public jagged array only gathers the private per-car rows, so a read such as
 * GameData.carSpeed[7][2] returns 175 from the carMaxSpeed7 row. Nothing is computed: the class
 * has no methods, only data.
 */
using UnityEngine;

/// <summary>
/// Not declared static, so it can be instantiated, but every member is static and an instance
/// carries no data of its own.
/// </summary>
public class GameData
{
    /// <summary>
    /// Max speed rows, one per car; values rise along each row, by 5 per step here (140, 145, 150,
    /// 155, 160), and the last column rises from 160 for car 0 to 250 for car 16.
    /// </summary>
    private static float[] carMaxSpeed0 = new float[] { 140 ,145, 150, 155, 160 };
    private static float[] carMaxSpeed1 = new float[] {142, 147, 152, 157, 162 };
    private static float[] carMaxSpeed2 = new float[] { 144, 149, 154, 159, 164 };
    private static float[] carMaxSpeed3 = new float[] { 146, 151, 156, 161, 166 };
    private static float[] carMaxSpeed4 = new float[] { 149, 154, 159, 164, 169 };
    private static float[] carMaxSpeed5 = new float[] { 150, 155, 160, 165, 170 };
    private static float[] carMaxSpeed6 = new float[] { 153, 158, 163, 168, 173 };
    /// <summary>
    /// From row 13 on the steps widen: row 13 goes 190, 195, 200, 210, 220, and row 15 steps by 10
    /// throughout.
    /// </summary>
    private static float[] carMaxSpeed7 = new float[] { 165, 170, 175, 180, 185 };
    private static float[] carMaxSpeed8 = new float[] { 170, 175, 180, 185, 190 };
    private static float[] carMaxSpeed9 = new float[] { 175, 180, 185, 190, 195 };
    private static float[] carMaxSpeed10 = new float[] { 180, 185, 190, 195, 200 };
    private static float[] carMaxSpeed11 = new float[] { 185, 190, 195 ,200, 205 };
    private static float[] carMaxSpeed12 = new float[] { 190, 195, 200, 205, 210 };
    private static float[] carMaxSpeed13 = new float[] { 190, 195, 200, 210, 220 };
    private static float[] carMaxSpeed14 = new float[] { 200, 205, 210, 220, 230 };
    private static float[] carMaxSpeed15 = new float[] { 200, 210, 220, 230, 240 };
    /// <summary>
    /// Every table in this class has 17 rows and shares the car index, so a car added to one table
    /// needs a row in every other table too, or reading that index from the shorter table throws
    /// IndexOutOfRangeException.
    /// </summary>
    private static float[] carMaxSpeed16 = new float[] { 210, 220, 230, 240, 250 };

    /// <summary>
    /// Acceleration rows; row 0 stays at 5000 after its first value, while rows 1 to 16 step by 100
    /// from their second column onward, e.g. 5200, 5300, 5400, 5500 for car 1.
    /// </summary>
    private static float[] carAcc0 = new float[] { 3000, 5000, 5000, 5000, 5000 };
    private static float[] carAcc1 = new float[] { 3500, 5200, 5300, 5400, 5500 };
    private static float[] carAcc2 = new float[] { 4000, 5300, 5400, 5500, 5600 };
    private static float[] carAcc3 = new float[] { 4500, 5400, 5500, 5600, 5700 };
    private static float[] carAcc4 = new float[] { 5000, 5500, 5600, 5700, 5800 };
    private static float[] carAcc5 = new float[] { 5500, 5600, 5700, 5800, 5900 };
    private static float[] carAcc6 = new float[] { 5600, 5700, 5800, 5900, 6000 };
    private static float[] carAcc7 = new float[] { 6000, 6100, 6200, 6300, 6400 };
    private static float[] carAcc8 = new float[] { 6100, 6200, 6300, 6400, 6500 };
    private static float[] carAcc9 = new float[] { 6200, 6300, 6400, 6500, 6600 };
    private static float[] carAcc10 = new float[] { 6300, 6400, 6500, 6600, 6700 };
    private static float[] carAcc11 = new float[] { 6500, 6600, 6700, 6800, 6900 };
    private static float[] carAcc12 = new float[] { 6700, 6800, 6900, 7000, 7100 };
    private static float[] carAcc13 = new float[] { 7000, 7100, 7200, 7300, 7400 };
    private static float[] carAcc14 = new float[] { 7500, 7600, 7700, 7800, 7900 };
    private static float[] carAcc15 = new float[] { 7800, 7900, 8000, 8100, 8200 };
    private static float[] carAcc16 = new float[] { 8100, 8200, 8300, 8400, 8500 };

    /// <summary>
    /// Brake rows each step by 100 along the row; each row's first value is 200 to 500 above the
    /// previous row's, from 4000 for car 0 up to 8600 for car 16.
    /// </summary>
    private static float[] carBrake0 = new float[] { 4000, 4100, 4200, 4300, 4400 };
    private static float[] carBrake1 = new float[] { 4200, 4300, 4400, 4500, 4600 };
    private static float[] carBrake2 = new float[] { 4400, 4500, 4600, 4700, 4800 };
    private static float[] carBrake3 = new float[] { 4600, 4700, 4800, 4900, 5000 };
    private static float[] carBrake4 = new float[] { 4800, 4900, 5000, 5100, 5200 };
    private static float[] carBrake5 = new float[] { 5000, 5100, 5200, 5300, 5400 };
    private static float[] carBrake6 = new float[] { 5200, 5300, 5400, 5500, 5600 };
    private static float[] carBrake7 = new float[] { 5400, 5500, 5600, 5700, 5800 };
    private static float[] carBrake8 = new float[] { 5700, 5800, 5900, 6000, 6100 };
    private static float[] carBrake9 = new float[] { 6000, 6100, 6200, 6300, 6400 };
    private static float[] carBrake10 = new float[] { 6500, 6600, 6700, 6800, 6900 };
    private static float[] carBrake11 = new float[] { 7000, 7100, 7200, 7300, 7400 };
    private static float[] carBrake12 = new float[] { 7200, 7300, 7400, 7500, 7600 };
    private static float[] carBrake13 = new float[] { 7500, 7600, 7700, 7800, 7900 };
    private static float[] carBrake14 = new float[] { 8000, 8100, 8200, 8300, 8400 };
    private static float[] carBrake15 = new float[] { 8300, 8400, 8500, 8600, 8700 };
    private static float[] carBrake16 = new float[] { 8600, 8700, 8800, 8900, 9000 };

    /// <summary>
    /// Fuel rows step by 2 along the row and by 1 down the rows, so carFuel[c][k] equals 8 + c +
    /// 2k; for car 5, column 3 that is 8 + 5 + 6 = 19.
    /// </summary>
    private static float[] carFuel0 = new float[] { 8, 10, 12, 14, 16 };
    private static float[] carFuel1 = new float[] { 9, 11, 13, 15, 17 };
    private static float[] carFuel2 = new float[] { 10, 12, 14, 16, 18 };
    private static float[] carFuel3 = new float[] { 11, 13, 15, 17, 19 };
    private static float[] carFuel4 = new float[] { 12, 14, 16, 18, 20 };
    private static float[] carFuel5 = new float[] {13, 15, 17, 19, 21  };
    private static float[] carFuel6 = new float[] { 14, 16, 18, 20, 22 };
    private static float[] carFuel7 = new float[] { 15, 17, 19, 21, 23 };
    private static float[] carFuel8 = new float[] { 16, 18, 20, 22, 24 };
    private static float[] carFuel9 = new float[] { 17, 19, 21, 23, 25 };
    private static float[] carFuel10 = new float[] { 18, 20, 22, 24, 26 };
    private static float[] carFuel11 = new float[] { 19, 21, 23, 25, 27 };
    private static float[] carFuel12 = new float[] { 20, 22, 24, 26, 28 };
    private static float[] carFuel13 = new float[] { 21, 23, 25, 27, 29 };
    private static float[] carFuel14 = new float[] { 22, 24, 26, 28, 30 };
    private static float[] carFuel15 = new float[] { 23, 25, 27, 29, 31 };
    private static float[] carFuel16 = new float[] { 24, 26, 28, 30, 32 };

    /// <summary>
    /// The order of entries here fixes the car index. C# runs static field initializers in textual
    /// order, so these arrays must stay below the row fields they list, or they would capture null
    /// rows and later reads would throw NullReferenceException.
    /// </summary>
    public static float[][] carSpeed = new float[][] { carMaxSpeed0, carMaxSpeed1, carMaxSpeed2, carMaxSpeed3, carMaxSpeed4,
                                                       carMaxSpeed5, carMaxSpeed6, carMaxSpeed7, carMaxSpeed8, carMaxSpeed9, 
                                                       carMaxSpeed10, carMaxSpeed11, carMaxSpeed12, carMaxSpeed13, carMaxSpeed14,
                                                       carMaxSpeed15, carMaxSpeed16};
    /// <summary>
    /// Same car order as carSpeed; carBrake[3] is the carBrake3 row, so carBrake[3][4] reads 5000.
    /// </summary>
    public static float[][] carBrake = new float[][] { carBrake0, carBrake1, carBrake2, carBrake3, carBrake4,
                                                        carBrake5, carBrake6, carBrake7, carBrake8, carBrake9,
                                                        carBrake10, carBrake11, carBrake12, carBrake13, carBrake14,
                                                        carBrake15, carBrake16};
    /// <summary>
    /// The public tables hold references to the private row arrays, not copies, so writing
    /// GameData.carFuel[0][0] changes the value every later reader sees for the rest of the run.
    /// </summary>
    public static float[][] carFuel = new float[][] { carFuel0, carFuel1, carFuel2, carFuel3, carFuel4,
                                                       carFuel5, carFuel6, carFuel7, carFuel8, carFuel9,
                                                       carFuel10, carFuel11, carFuel12, carFuel13, carFuel14,
                                                       carFuel15, carFuel16};
    /// <summary>
    /// Declared after carFuel although the acc rows sit before the brake rows above; only the order
    /// inside the braces decides which row lands at which index.
    /// </summary>
    public static float[][] carAcc = new float[][] { carAcc0, carAcc1, carAcc2, carAcc3, carAcc4,
                                                        carAcc5, carAcc6, carAcc7, carAcc8, carAcc9,
                                                        carAcc10, carAcc11, carAcc12, carAcc13, carAcc14,
                                                        carAcc15, carAcc16};

    //不同等级汽车的属性
    public static int[] CarLevel = { 0, 0, 0, 0, 0, 0, 0, 1, 1, 1, 1, 2, 2, 2, 3, 3, 3 };
    /// <summary>
    /// One entry per car with the same index as the tables above; price[0] is 0 and price[14] is
    /// 450000. CarLevel just above holds 0 to 3 in non-decreasing order: seven cars at 0, four at
    /// 1, three at 2 and three at 3.
    /// </summary>
    public static int[] price = { 0, 10000, 15000, 20000, 20000, 30000, 30000, 50000, 50000, 60000, 70000, 80000, 80000, 90000, 450000, 1000, 600000 };
    //汽车最大速度升级
    private static int[] maxspeedCar0 = new int[] { 500, 500, 500, 500 };
    /// <summary>
    /// Upgrade rows hold four int values each, one fewer than the five in each float stat row, and
    /// every row repeats a single value four times, e.g. upMaxSpeed[1] is 1000, 1000, 1000, 1000.
    /// </summary>
    private static int[] maxspeedCar1 = new int[] { 1000, 1000, 1000, 1000 };
    private static int[] maxspeedCar2 = new int[] { 1500, 1500, 1500, 1500 };
    private static int[] maxspeedCar3 = new int[] { 2000, 2000, 2000, 2000 };
    private static int[] maxspeedCar4 = new int[] { 3, 3, 3, 3 };
    private static int[] maxspeedCar5 = new int[] { 3000, 3000, 3000, 3000 };
    private static int[] maxspeedCar6 = new int[] { 5, 5, 5, 5 };
    private static int[] maxspeedCar7 = new int[] { 5000, 5000, 5000, 5000 };
    private static int[] maxspeedCar8 = new int[] { 10, 10, 10, 10 };
    private static int[] maxspeedCar9 = new int[] { 8000 , 8000, 8000, 8000 };
    private static int[] maxspeedCar10 = new int[] { 10000, 10000, 10000, 10000 };
    private static int[] maxspeedCar11 = new int[] { 20000, 20000, 20000, 20000 };
    private static int[] maxspeedCar12 = new int[] { 50, 50, 50, 50 };
    private static int[] maxspeedCar13 = new int[] { 30000, 30000, 30000, 30000 };
    private static int[] maxspeedCar14 = new int[] { 45000, 45000, 45000, 45000 };
    private static int[] maxspeedCar15 = new int[] { 100, 100, 100, 100 };
    private static int[] maxspeedCar16 = new int[] { 60000, 60000, 60000, 60000 };

    //汽车刹车性能升级
    private static int[]brakeCar0 = new int[] { 200, 200, 200, 200 };
    /// <summary>
    /// Brake upgrade rows use the same layout; upBrake[2][0] reads 450.
    /// </summary>
    private static int[]brakeCar1 = new int[] { 300, 300, 300, 300 };
    private static int[]brakeCar2 = new int[] { 450, 450, 450, 450 };
    private static int[]brakeCar3 = new int[] { 600, 600, 600, 600 };
    private static int[]brakeCar4 = new int[] { 1, 1, 1, 1 };
    private static int[]brakeCar5 = new int[] { 900, 900, 900, 900 };
    private static int[]brakeCar6 = new int[] { 2, 2, 2, 2 };
    private static int[]brakeCar7 = new int[] { 1500, 1500, 1500, 1500 };
    private static int[]brakeCar8 = new int[] { 3, 3, 3, 3 };
    private static int[]brakeCar9 = new int[] { 2400, 2400, 2400, 2400 };
    private static int[]brakeCar10 = new int[] { 3000, 3000, 3000, 3000 };
    private static int[]brakeCar11 = new int[] { 6000, 6000, 6000, 6000 };
    private static int[]brakeCar12 = new int[] { 15, 15, 15, 15 };
    private static int[]brakeCar13 = new int[] { 9000, 9000, 9000, 9000 };
    private static int[]brakeCar14 = new int[] { 13500, 13500, 13500, 13500 };
    private static int[]brakeCar15 = new int[] { 30, 30, 30, 30 };
    private static int[]brakeCar16 = new int[] { 18000, 18000, 18000, 18000 };

    //汽车加速性能升级
    private static int[] accCar0 = new int[] { 300, 300, 300, 300 };
    /// <summary>
    /// Acceleration upgrade rows equal the fuel upgrade rows below entry for entry, yet they are
    /// separate arrays, so changing one table leaves the other untouched.
    /// </summary>
    private static int[] accCar1 = new int[] { 500, 500, 500, 500 };
    private static int[] accCar2 = new int[] { 750, 750, 750, 750 };
    private static int[] accCar3 = new int[] { 1000, 1000, 1000, 1000 };
    private static int[] accCar4 = new int[] { 2, 2, 2, 2 };
    private static int[] accCar5 = new int[] { 1500, 1500, 1500, 1500 };
    private static int[] accCar6 = new int[] { 3, 3, 3, 3 };
    private static int[] accCar7 = new int[] { 2500, 2500, 2500, 2500 };
    private static int[] accCar8 = new int[] { 5, 5, 5, 5 };
    private static int[] accCar9 = new int[] { 4000, 4000, 4000, 4000 };
    private static int[] accCar10 = new int[] { 5000, 5000, 5000, 5000 };
    private static int[] accCar11 = new int[] { 10000, 10000, 10000, 10000 };
    private static int[] accCar12 = new int[] { 25, 25, 25, 25 };
    private static int[] accCar13 = new int[] { 15000, 15000, 15000, 15000 };
    private static int[] accCar14 = new int[] { 22500, 22500, 22500, 22500 };
    private static int[] accCar15 = new int[] { 50, 50, 50, 50 };
    private static int[] accCar16 = new int[] { 30000, 30000, 30000, 30000 };

    //汽车氮气储量
    private static int[] fuelCar0 = new int[] { 300, 300, 300, 300 };
    /// <summary>
    /// Fuel upgrade rows; upFuel[13][3] reads 15000.
    /// </summary>
    private static int[] fuelCar1 = new int[] { 500, 500, 500, 500 };
    private static int[] fuelCar2 = new int[] { 750, 750, 750, 750 };
    private static int[] fuelCar3 = new int[] { 1000, 1000, 1000, 1000 };
    private static int[] fuelCar4 = new int[] { 2, 2, 2, 2 };
    private static int[] fuelCar5 = new int[] { 1500, 1500, 1500, 1500 };
    private static int[] fuelCar6 = new int[] { 3, 3, 3, 3 };
    private static int[] fuelCar7 = new int[] { 2500, 2500, 2500, 2500 };
    private static int[] fuelCar8 = new int[] { 5, 5, 5, 5 };
    private static int[] fuelCar9 = new int[] { 4000, 4000, 4000, 4000 };
    private static int[] fuelCar10 = new int[] { 5000, 5000, 5000, 5000 };
    private static int[] fuelCar11 = new int[] { 10000, 10000, 10000, 10000 };
    private static int[] fuelCar12 = new int[] { 25, 25, 25, 25 };
    private static int[] fuelCar13 = new int[] { 15000, 15000, 15000, 15000 };
    private static int[] fuelCar14 = new int[] { 22500, 22500, 22500, 22500 };
    private static int[] fuelCar15 = new int[] { 50, 50, 50, 50 };
    private static int[] fuelCar16 = new int[] { 30000, 30000, 30000, 30000 };
    /// <summary>
    /// Built from the int rows in car order 0 to 16, like the float tables, and the textual-order
    /// rule for static initializers applies here as well.
    /// </summary>
    public static int[][] upMaxSpeed = new int[][] { maxspeedCar0 , maxspeedCar1, maxspeedCar2, maxspeedCar3, maxspeedCar4,
                                                       maxspeedCar5, maxspeedCar6, maxspeedCar7, maxspeedCar8, maxspeedCar9,
                                                       maxspeedCar10, maxspeedCar11, maxspeedCar12, maxspeedCar13, maxspeedCar14,
                                                       maxspeedCar15, maxspeedCar16};
    public static int[][] upBrake = new int[][] { brakeCar0, brakeCar1, brakeCar2, brakeCar3, brakeCar4,
                                                        brakeCar5, brakeCar6, brakeCar7, brakeCar8, brakeCar9,
                                                        brakeCar10, brakeCar11, brakeCar12, brakeCar13, brakeCar14,
                                                        brakeCar15, brakeCar16};
    public static int[][] upFuel = new int[][] { fuelCar0, fuelCar1, fuelCar2, fuelCar3, fuelCar4,
                                                       fuelCar5, fuelCar6, fuelCar7, fuelCar8, fuelCar9,
                                                       fuelCar10, fuelCar11, fuelCar12, fuelCar13, fuelCar14,
                                                       fuelCar15, fuelCar16};
    /// <summary>
    /// upAcc[16][0] reads 30000, the same as upFuel[16][0].
    /// </summary>
    public static int[][] upAcc = new int[][] { accCar0, accCar1, accCar2, accCar3, accCar4,
                                                        accCar5, accCar6, accCar7, accCar8, accCar9,
                                                        accCar10, accCar11, accCar12, accCar13, accCar14,
                                                        accCar15, accCar16};
}
