/*
 * Drives a four-wheel car from touch input: each physics step reads the shared
 * TouchControl.moveCar value and a steering joystick, sets rear motor and brake torque and front
 * steer angles on the wheel colliders, then turns the wheel meshes to match. Start lowers the
 * centre of mass, picks materials from Slider.car_apply_texture and leaves the rigidbody
 * kinematic, so physics does not move the car until isKinematic is cleared. Within FixedUpdate,
 * Controle runs before Handbrake, so a held handbrake overrides the torque just set.
 */
using System;
using UnityScript.Lang;
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

[System.Serializable]
public class Car_Controller : MonoBehaviour
{
    public WheelCollider wheel_FL;

    public WheelCollider wheel_FR;

    public WheelCollider wheel_RL;

    public WheelCollider wheel_RR;

    public Transform wheel_FL_Trans;

    public Transform wheel_FR_Trans;

    public Transform wheel_RL_Trans;

    public Transform wheel_RR_Trans;

    public int maxtorque = 40;

    public float lowestSpeedAtspeed = 30f;

    public float lowspeedsteerangle = 35f;

    public float highspeedsteerangle = 15f;

    public float deceleration = 40.0f;

    public float currentspeed;

    public float topspeed = 50f;

    public float maxreversespeed = 25f;

    public bool braked;

    public float maxBrakeTorque = 100f;

    public GUITexture joystickControl;

    public GameObject shipBody;

    public GameObject shipTop;

    /// <summary>
    /// Indexed in step with shipTopMaterial: Slider.car_apply_texture values 1 to 4 read indices 0
    /// to 3, so choice 4 needs four entries in each list.
    /// </summary>
    public List<Material> shipBodyMaterial = new List<Material>();

    public List<Material> shipTopMaterial = new List<Material>();

    // Use this for initialization
    public  void  Start()
    {
        // Only the y of the centre of mass changes, to -0.9; x and z keep their computed values.
        float lowering_Pos = -0.9f;
        Vector3 tempVect = rigidbody.centerOfMass;
        tempVect.y = lowering_Pos;
        rigidbody.centerOfMass = tempVect;

        if (Slider.car_apply_texture == 1)
        {
            shipTop.renderer.material = shipTopMaterial[0];
            shipBody.renderer.material = shipBodyMaterial[0];
        }
        else if (Slider.car_apply_texture == 2)
        {
            shipTop.renderer.material = shipTopMaterial[1];
            shipBody.renderer.material = shipBodyMaterial[1];
        }
        else if (Slider.car_apply_texture == 3)
        {
            shipTop.renderer.material = shipTopMaterial[2];
            shipBody.renderer.material = shipBodyMaterial[2];
        }
        else if (Slider.car_apply_texture == 4)
        {
            shipTop.renderer.material = shipTopMaterial[3];
            shipBody.renderer.material = shipBodyMaterial[3];
        }

        // Kinematic at start, so wheel torque has no effect until isKinematic is set false, for
        // example through RigidbodyKinematic.
        transform.rigidbody.isKinematic = true;
        transform.rigidbody.mass=1250f;
        transform.rigidbody.freezeRotation=false;


    }

    // Update is called once per frame
    public  void  FixedUpdate()
    {
        Controle();
        Handbrake();
        // Turns rpm into degrees for this step: rpm / 60 is turns per second, times 360 is degrees
        // per second, times deltaTime is this step's share; 600 rpm at a 0.02 s step spins the
        // mesh 72 degrees.
        wheel_FL_Trans.Rotate((wheel_FL.rpm / 60) * 360 * Time.deltaTime, 0, 0);
        wheel_FR_Trans.Rotate((wheel_FR.rpm / 60) * 360 * Time.deltaTime, 0, 0);
        wheel_RL_Trans.Rotate((wheel_RL.rpm / 60) * 360 * Time.deltaTime, 0, 0);
        wheel_RR_Trans.Rotate((wheel_RR.rpm / 60) * 360 * Time.deltaTime, 0, 0);
        float angle_FL = wheel_FL.steerAngle - wheel_FL_Trans.localEulerAngles.z;
        Vector3 eulerAngles_FL = wheel_FL_Trans.localEulerAngles;
        eulerAngles_FL.y = angle_FL;
        wheel_FL_Trans.localEulerAngles = eulerAngles_FL;
        float angle_FR = wheel_FR.steerAngle - wheel_FR_Trans.localEulerAngles.z;
        Vector3 eulerAngles_FR = wheel_FR_Trans.localEulerAngles;
        eulerAngles_FR.y = angle_FR;
        wheel_FR_Trans.localEulerAngles = eulerAngles_FR;

        // While touch control is off, drag rises 0.1 per step; starting from 0.8 it passes 10
        // after about 93 steps, then the body is set kinematic and moveCar is cleared so no torque
        // is asked for.
        if (TouchControl.controle_active==false)
        {
            transform.rigidbody.drag=transform.rigidbody.drag+0.1f;
            if(transform.rigidbody.drag>10)
            {
                transform.rigidbody.drag=50f;
                transform.rigidbody.isKinematic=true;
				TouchControl.moveCar=0;
            }
        }
        else
        {
            transform.rigidbody.drag=0.8f;
        }
     }
     public  void  Update()
     {
        // Each frame locks y rotation and forces x and z euler angles to 0, so the body cannot
        // pitch or roll; assigning constraints replaces any set before.
        rigidbody.constraints= RigidbodyConstraints.FreezeRotationY;

        int x_rotation=0;
        Vector3 localEulerAngles_x = transform.localEulerAngles;
        localEulerAngles_x.x = x_rotation;
        transform.localEulerAngles = localEulerAngles_x;

        int z_rotation=0;
        Vector3 localEulerAngles_z = transform.localEulerAngles;
        
        localEulerAngles_z.z = z_rotation;
        transform.localEulerAngles = localEulerAngles_z;

     }

     public  void  Controle()
     {
        ForAndroidDevice();
    }

     public  void  ForAndroidDevice()
     {
        // Circumference 2πr times rpm is distance per minute, times 60 per hour, over 1000 gives
        // km/h for a radius in metres; radius 0.4 at 300 rpm gives about 45.2, rounded to 45.
        currentspeed = 2 * Mathf.PI * wheel_RL.radius * wheel_RL.rpm * 60 / 1000;
        currentspeed = Mathf.Round(currentspeed);
        // let back wheel drive the car
        if (!(currentspeed >= topspeed || currentspeed <= -maxreversespeed))
        {
            // Torque flows only while speed is strictly between -maxreversespeed and topspeed;
            // with the defaults, 49 still drives but 50 or -25 cuts torque to zero.
            wheel_RL.motorTorque = maxtorque * TouchControl.moveCar;
            wheel_RR.motorTorque = maxtorque * TouchControl.moveCar;

        }
        else
        {
            wheel_RL.motorTorque = 0;
            wheel_RR.motorTorque = 0;
        }
        // Mathf.Lerp clamps the factor to 0..1, so steering narrows with speed; at 15 units/s with
        // the defaults the factor is 0.5 and the angle 25 degrees before joystick scaling.
        float scaled_Speed = rigidbody.velocity.magnitude / lowestSpeedAtspeed;
        float angle = Mathf.Lerp(lowspeedsteerangle * 1, highspeedsteerangle * 1, scaled_Speed);
        angle *= (( SteeringControl)joystickControl.GetComponent(typeof( SteeringControl))).x;
        wheel_FL.steerAngle = angle;
        wheel_FR.steerAngle = angle;
        if(angle!=0)
        transform.rigidbody.freezeRotation=false;
        if(TouchControl.moveCar==0)
        {
            wheel_RL.brakeTorque=deceleration;
            wheel_RR.brakeTorque=deceleration;
        }
        else
        {
            wheel_RL.brakeTorque=0;
            wheel_RR.brakeTorque=0;
        }
    }

     public  void  ForUnityEditor()
     {
        currentspeed = 2 * Mathf.PI * wheel_RL.radius * wheel_RL.rpm * 60 / 1000;
        currentspeed = Mathf.Round(currentspeed);
        // let back wheel drive the car
        if (!(currentspeed >= topspeed || currentspeed <= -maxreversespeed))
        {
            wheel_RL.motorTorque = maxtorque * TouchControl.moveCar;
            wheel_RR.motorTorque = maxtorque * TouchControl.moveCar;

        }
        else
        {
            wheel_RL.motorTorque = 0;
            wheel_RR.motorTorque = 0;
        }
        float scaled_Speed = rigidbody.velocity.magnitude / lowestSpeedAtspeed;
        float angle = Mathf.Lerp(lowspeedsteerangle * 1, highspeedsteerangle * 1, scaled_Speed);
        angle *= Input.GetAxis("Horizontal");
        wheel_FL.steerAngle = angle;
        wheel_FR.steerAngle = angle;
        if(Input.GetAxis("Horizontal")!=0)
        transform.rigidbody.freezeRotation=false;
        if(TouchControl.moveCar==0)
        {
            wheel_RL.brakeTorque=deceleration;
            wheel_RR.brakeTorque=deceleration;
        }
        else
        {
            wheel_RL.brakeTorque=0;
            wheel_RR.brakeTorque=0;
        }
    }

     public  IEnumerator RigidbodyKinematic( float time,  bool isKinematic)
     {
        yield return new WaitForSeconds(time);
        transform.rigidbody.isKinematic=isKinematic;

    }

     public  IEnumerator StopPreviosKinematic()
     {
        yield return new WaitForSeconds(0.01f);
        StopCoroutine("RigidbodyKinematic");
    }

     public  void  Handbrake()
     {
        // braked follows the Jump button or TouchControl.handbrake each step; while set, rear
        // brakes get maxBrakeTorque and motor torque is zeroed, replacing what ForAndroidDevice
        // set in the same step.
        if(Input.GetButton("Jump") || TouchControl.handbrake==true)
            braked = true;
        else
            braked = false;
        if (braked)
        {

            wheel_RL.brakeTorque = maxBrakeTorque;
            wheel_RR.brakeTorque = maxBrakeTorque;
            wheel_RL.motorTorque = 0;
            wheel_RR.motorTorque = 0;
        }
    }
}
