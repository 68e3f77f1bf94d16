using UnityEngine;

/// <summary>
/// SpeedMeter reads this from the object named Player once, in its Start.
/// </summary>
public class ValuesIndex : MonoBehaviour
{
    //if = if игрок коллайдится с едой которую нужно схватить.
    //elif = елси игрок коллайдится с едой которую нужно избегать.

    //Значения используемые в веременном полете от пружины:
    public int DownSpeed = 10;        //Скорость полета вниз. Нужно уменьшать в случае слишком быстрого полета.
    /// <summary>
    /// Keep this at 100 or more. SpeedMeter divides it by 100 in integers, so below that the
    /// start-speed upgrade adds nothing.
    /// </summary>
    public int StartForce = 1300;     //Начальная скорость(высота) полета от пружины. 1300


    public float UpOnBalloon = 0.015f;   //Значение скорости перемещения вверх. ( if ) Вносит изменения в несколько объектов:
                                         //Увеличивает скорость вверх при перемещении с помощью скетча.
    public float UpOnBox = 0.05f;        //Значениие скорости перемещения вверх( if ) в отношении ящика.
    /// <summary>
    /// Read as a pair of numbers, not as a direction.
    /// </summary>
    public Vector2 UpOnBoxForce = new Vector2(50, 90); //После достижения ящика скетчем. Значаения с диапазоном увеличивают силу скетча.
    public Vector2 UpOnBalloonForce = new Vector2(20, 1000); //После достижения ящика скетчем. Значаения с диапазоном увеличивают силу скетча.
    


    public Vector2 SpeedOnFloor = new Vector2(0.4f,0.4f); //Вектор скорости полета вдоль пола.
    public float IncreaseSpeedOnFloor = 0.04f;      //Значение на которое увеличивается скорость вдоль пола.

    public float UpOnDynamite = 0.03f;    //Значение скорости перемещения вверх в отношении динамита.
    public Vector2 DynamiteSpeed = new Vector2(100, 200);   //Значение скорости после взрыва динамита.
    
    public int MoneyOnBox = 10;     //Количество очков, которые прибавляются после столкновения с ящиком. 10

    public Vector2 CreateBoxRandom = new Vector2(0.01f,0.7f);  //Значение диапазона вероятности сосздания ящика.
    public Vector2 CreateDynamiteRandom = new Vector2(6, 30);   //Значение диапазона вероятности создания динамита.
}
