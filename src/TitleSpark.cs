/*
 * Drives one UI spark image that wanders along a graph of points. Init supplies the points, the
 * coordinate mapping and the sprite frames. Start places the spark on a random point and picks a
 * neighbour, then Update moves it in a straight line at a fixed speed and picks a new neighbour
 * each time it passes its target. Meanwhile it fades in over two seconds and cycles its sprite
 * frames on a timer. After Stop it fades out and destroys its GameObject. Init must run before
 * Start, which reads the points and sprites it supplies.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
public class TitleSpark : MonoBehaviour {

    private Sprite[] _sparkGraphics;
    private int _currentSparkGraphicIndex;
    private float _sparkGraphicTimeToChange;

    [HideInInspector]
    public bool _isStopping;
    [HideInInspector]
    public float _fullTimeToStop;
    private float _timeLeftToStop;
    
    private List<SparkPointInfo> _points = new List<SparkPointInfo>();
    /// <summary>
    /// Starts huge so the first Update swaps the frame at once, replacing sprite 0 set in Start
    /// with sprite 1.
    /// </summary>
    private float _sparkTimeSinceLastChange = 99999f;
    private float _speed;
    private SparkPointInfo _destination;
    /// <summary>
    /// Current heading in radians in screen space, converted from GetAngleFromVectors and fed to
    /// the cos/sin step in Update.
    /// </summary>
    private float _curAngle;
    private Vector2 _destinationPosition;
    /// <summary>
    /// Id of the point the spark last left, which SelectDestination avoids picking again.
    /// </summary>
    private int prevPoint;
    /// <summary>
    /// Distance to the target on the previous frame; a larger distance now means the spark has
    /// passed the target.
    /// </summary>
    private float prevDistance;
    
    private float _srcAspect;
    private float _screenAspect;
    private float _widthOffset;
    private float _heightOffset;

    private float _fullTimeToFadeIn = 2f;
    private float _timeLeftToFadeIn;
    private Image _image;

    public void Init(List<SparkPointInfo> points, float srcAspect, float screenAspect, float widthOffset, float heightOffset, float speed, Sprite[] sparkGraphics, float sparkGraphicTimeToChange)
    {
        _points = points;
        _srcAspect = srcAspect;
        _screenAspect = screenAspect;
        _widthOffset = widthOffset;
        _heightOffset = heightOffset;
        _speed = speed;
        _sparkGraphics = sparkGraphics;
        _sparkGraphicTimeToChange = sparkGraphicTimeToChange;
    }
	// Use this for initialization
	void Start ()
    {
        SpawnAtRandomPoint();
        _timeLeftToFadeIn = _fullTimeToFadeIn;
        _image = GetComponent<Image>();
        _image.sprite = _sparkGraphics[0];
        _image.color = new Color(_image.color.r, _image.color.g, _image.color.b, 0f);
	}

    void SpawnAtRandomPoint()
    {
        // The integer Random.Range excludes its upper bound, so any index of the list can be
        // chosen.
        SparkPointInfo point = _points[Random.Range(0, _points.Count)];
        Vector2 pointPosition = TranslatePointPosition(point);
        GetComponent<RectTransform>().anchoredPosition = pointPosition;
        SelectDestination(point);
    }


    public void Stop(float timeToStop)
    {
        _isStopping = true;
        _fullTimeToStop = timeToStop;
        _timeLeftToStop = _fullTimeToStop;
    }

    Vector2 TranslatePointPosition(SparkPointInfo point)
    {
        Vector2 res = new Vector2();
        // The same factor scales x and y, so angles are kept. For example, x 100 with srcAspect 2,
        // screenAspect 1 and widthOffset 10 gives 60.
        res.x = ((point.pointPosition.x / _srcAspect) * _screenAspect) + _widthOffset;
        res.y = ((point.pointPosition.y / _srcAspect) * _screenAspect) + _heightOffset;
        res.y = (Screen.height - res.y);     //переворачиваем в прсотранстве юнити
        return res;
    }
    void SelectDestination(SparkPointInfo currentPoint)
    {
        // Keeps drawing random neighbours until one is neither the point just left nor a near
        // reversal of the current heading.
        int destId = prevPoint;
        while (destId == prevPoint)
        {
            destId = currentPoint.idsToTravelTo[Random.Range(0, currentPoint.idsToTravelTo.Count)];
            if (destId == prevPoint)
            {
				continue;
            }
            else
            {
                _destination = _points.Find(x => x.id == destId);
                float nextThetaAngle = GetAngleFromVectors(currentPoint.pointPosition, _destination.pointPosition) * Mathf.Deg2Rad;
                float prevThetaAngle;
                // Reverse of the current heading, kept inside 0 to 2π.
                if (_curAngle < Mathf.PI)
                {
                    prevThetaAngle = _curAngle + Mathf.PI;
                }
                else
                {
                    prevThetaAngle = _curAngle - Mathf.PI;
                }
                // A new heading within 0.2 rad of the reverse is rejected. For a current heading
                // of 0.5, the reverse is about 3.64, so a heading of 3.7 forces another draw.
                if (Mathf.Abs(nextThetaAngle - prevThetaAngle) < 0.2d)
                {
                    destId = prevPoint;
                    continue;
                }
            }
        }
        _destination = _points.Find(x => x.id == destId);
        _curAngle = GetAngleFromVectors(currentPoint.pointPosition, _destination.pointPosition) * Mathf.Deg2Rad;
        _destinationPosition = TranslatePointPosition(_destination);
        prevPoint = currentPoint.id;
        RectTransform rect = transform.GetComponent<RectTransform>();
        // Snapping to the point removes the distance overshot in the last frame, so each leg
        // starts exactly on its point.
        rect.anchoredPosition = TranslatePointPosition(currentPoint);
        prevDistance = Vector2.Distance(rect.anchoredPosition, _destinationPosition);

    }
    // Update is called once per frame
    void Update ()
    {
        
        if (_destination == null)
        {
            return;
        }
        // Alpha rises linearly. After 0.5 s of the 2 s, left is 1.5, giving alpha 1 − 0.75 = 0.25.
        if(_timeLeftToFadeIn > 0)
        {
            _timeLeftToFadeIn -= Time.deltaTime;
            _image.color = new Color(_image.color.r, _image.color.g, _image.color.b, 1f - (_timeLeftToFadeIn/_fullTimeToFadeIn));
        }

        if (_isStopping)
        {
            // This runs after the fade-in, so the stop fade sets the final alpha even while fading
            // in.
            _image.color = new Color(_image.color.r, _image.color.g, _image.color.b, (_timeLeftToStop / _fullTimeToStop));
            _timeLeftToStop -= Time.deltaTime;
            if(_timeLeftToStop < 0)
            {
                Destroy(gameObject);
            }
        }

        _sparkTimeSinceLastChange += Time.deltaTime;
        if (_sparkTimeSinceLastChange > _sparkGraphicTimeToChange)
        {
            _currentSparkGraphicIndex++;
            if(_currentSparkGraphicIndex >= _sparkGraphics.Length)
            {
                _currentSparkGraphicIndex = 0;
            }
            GetComponent<Image>().sprite = _sparkGraphics[_currentSparkGraphicIndex];
            _sparkTimeSinceLastChange = 0;
        }
        RectTransform rect = transform.GetComponent<RectTransform>();
        Vector2 pos = rect.anchoredPosition;
        pos.x += _speed * Time.deltaTime * Mathf.Cos(_curAngle);
        pos.y += _speed * Time.deltaTime * Mathf.Sin(_curAngle);
        rect.anchoredPosition = pos;
        // A growing distance means the step carried the spark past its target, so the target
        // becomes the new start point.
        if(Vector2.Distance(pos, _destinationPosition) > prevDistance)
        {
            SelectDestination(_destination);
        }
        prevDistance = Vector2.Distance(rect.anchoredPosition, _destinationPosition);
    }
    /// <summary>
    /// Returns, in degrees from 0 up to 360, the heading from pos1 to pos2 with y mirrored,
    /// matching the flip in TranslatePointPosition. For example, pos1 (0,0) and pos2 (−1,−1) give
    /// angleMod 90, then 90 − 45 = 45, so 135.
    /// </summary>
    float GetAngleFromVectors(Vector3 pos1, Vector3 pos2)
    {
        float x = pos2.x - pos1.x;
        float y = pos2.y - pos1.y;
        float angleMod = 0f;
        if (pos1.x > pos2.x && pos1.y > pos2.y)
        {
            angleMod = 90f;
        }
        if (pos1.x > pos2.x && pos1.y < pos2.y)
        {
            angleMod = 180f;
        }
        if (pos1.x < pos2.x && pos1.y < pos2.y)
        {
            angleMod = 270f;
        }
        if (pos1.x < pos2.x && pos1.y == pos2.y)
        {
            angleMod = 0f;
        }
        if (pos1.x > pos2.x && pos1.y == pos2.y)
        {
            angleMod = 180f;
        }
        if (pos1.x == pos2.x && pos1.y > pos2.y)
        {
            angleMod = 90f;
        }
        if (pos1.x == pos2.x && pos1.y < pos2.y)
        {
            angleMod = 270f;
        }
        float thetaIntern = Mathf.Atan2(Mathf.Abs(y), Mathf.Abs(x));
        thetaIntern = thetaIntern * Mathf.Rad2Deg;
        // In these two quadrants the angle is measured from the other axis, so it is complemented
        // before adding the offset.
        if(angleMod == 90f || angleMod == 270f)
        {
            thetaIntern = 90f - thetaIntern;
        }

        return (thetaIntern + angleMod);
    }
}
